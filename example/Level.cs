// The scene of a level "LvN", as a Unity scene file would hold it: only what the scripts look up or a job meets.
// The fields set here are the ones the inspector would set. One straight run from x 5 to 210, ground top at y 0.
using UnityEngine;
using UnityEngine.UI;

public static class Level
{
    /// <summary>
    /// Kept so Game's "snap" command can reach the screenshot component.
    /// </summary>
    public static Cmh cmh;
    /// <summary>
    /// Cleared on every build and set only when level 70 is built; Game.Frame reads it each frame.
    /// </summary>
    public static BossLevel70 boss70;
    /// <summary>
    /// Shared kill effect for the player and the snails; it is created before Run and Player, which
    /// read it.
    /// </summary>
    static GameObject killeffect;

    public static void Build(string name, string shots)
    {
        // The number follows the first two characters: "Lv70" gives 70; anything not an integer
        // there throws FormatException.
        int number = int.Parse(name.Substring(2));
        // Sounds are built only when no Soundmanager instance exists, so a rebuild doesn't add a
        // second manager.
        if (Soundmanager.instance == null) Sounds();
        Obj("UnityAds").AddComponent<UnityAds>().Set(u => { u.idadsAndroid = "android-game-id"; u.idadsIphone = "iphone-game-id"; });
        Obj("GGAdsBanner").AddComponent<GGAdsBanner>().baner = "banner-unit-id";
        var items = Obj("ItemManager").AddComponent<ItemManager>();
        items.timedelaydie = 10;
        items.starmove = Prefab(Obj("starmove"));
        items.cointmove = Prefab(Obj("cointmove"));
        items.effctcoin = Prefab(Obj("effctcoin"));
        items.itemnam = Prefab(Item(Obj("mushroom", null, 0, 0, "mushroom")));
        items.itemneverdie = Prefab(Item(Obj("star", null, 0, 0, "notdie")));
        // The star prefab gets a trigger circle besides the solid box that Item gives it.
        Circle(items.itemneverdie, 0.2f, true);
        items.diamond = Prefab(Box(Obj("diamond", null, 0, 0, "diamond"), 0.4f, 0.4f, true).gameObject);

        var ui = Obj("UI");
        ui.AddComponent<Animator>();
        var uimanager = ui.AddComponent<Uimanager>();
        var playing = Obj("Panelplaying", ui);
        Obj("Panel_openbost", playing).AddComponent<Image>().gameObject.SetActive(false);
        Obj("Panelinformoving", playing);
        // Hidden at start; Game.State reports "won" once it is active.
        uimanager.panelwin = Obj("panelwin", ui);
        uimanager.panelwin.SetActive(false);

        killeffect = Prefab(Obj("killeffect"));
        var maps = Obj("Maps");
        var map = Obj("Map1", maps);
        // Run needs killeffect for its snails, so it comes after it; Bonus comes before Player,
        // which is handed the bonus room.
        Run(map.transform, number);
        var bost = Bonus();
        var player = Player(maps, bost);
        // The camera starts at x 20, the player's start.
        Camera(20);
        Obj("Quadbackgrod").AddComponent<Animator>();
        Obj("SavePosition", null, 96, 1);
        Obj("Ourtbost", null, 155, 1.5f);
        var water = Obj("Water", null, 118, 0);
        water.AddComponent<Water>();
        water.AddComponent<MeshRenderer>();
        cmh = Obj("Cmh").AddComponent<Cmh>();
        cmh.folder = shots;
        Obj("ParticleWater").AddComponent<ParticleWater>();
        var ray = Obj("RayCheckpsition", player);
        ray.AddComponent<RayCheckpsition>()._pointcheckleft = Obj("pointcheckleft", ray, 20.3f, 0.5f).transform;
        boss70 = null;
        // Only levels 10, 20, 60 and 70 get a boss arena.
        if (number == 10 || number == 20 || number == 60 || number == 70) Boss(map.transform, number);
    }

    static void Sounds()
    {
        var sound = Obj("Soundmanager").AddComponent<Soundmanager>();
        var music = Obj("music", sound.gameObject);
        var effects = Obj("effects", sound.gameObject);
        foreach (var n in new[] { "backgrod", "castle_music", "underground_bonus", "water_bonus", "clouds_bonus", "backgroupsoundwold1" })
            Source(sound, music, n);
        foreach (var n in new[] { "uiclic", "jump", "killenamysaudo", "over", "coin", "hitblock", "mushroom_appear", "mushroom_catch",
            "falling_block", "killed_by_bullet", "pipe_enter", "levelclear", "flag_down", "shot", "high_score", "brickhit" })
            Source(sound, effects, n);
    }

    static void Source(Soundmanager sound, GameObject parent, string name)
    {
        var source = Obj(name, parent).AddComponent<AudioSource>();
        // A public field of Soundmanager with the same name receives the source; a name with no
        // such field is skipped by the null check.
        typeof(Soundmanager).GetField(name)?.SetValue(sound, source);
    }

    static void Camera(float x)
    {
        var cam = Obj("Main Camera", null, x, 3, "MainCamera");
        // Obj places everything at z 0, so the camera is moved back to z -10.
        cam.transform.position = new Vector3(x, 3, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<Animator>().enabled = false;
        var follow = cam.AddComponent<Camerafolow>();
        follow.point = Obj("point", null, x, 3).transform;
        follow.speedBackGroud = 0.1f;
        follow.Backgroud = Obj("Backgroud", cam, x, 3);
        follow.Backgroud.AddComponent<MeshRenderer>();
        follow.Aminwater = Obj("watereffect", cam, x, 3).AddComponent<Animator>();
        var box = Obj("ShowObject", cam, x, 3, "sowanimation");
        box.AddComponent<ShowObject>();
        // Offset from x 20 and y 3, the trigger covers x 21.205 to 30.095 and y -3.5 to 6.5, ahead
        // of the camera's centre.
        Box(box, 8.89f, 10, true, 5.65f, -1.5f);
        // Zero gravity keeps the camera's trigger body from falling.
        box.AddComponent<Rigidbody2D>().gravityScale = 0;
    }

    static GameObject Player(GameObject maps, GameObject bost)
    {
        var go = Obj("Player", null, 20, 0.5f, "Player");
        var p = go.AddComponent<PlayerMoving>();
        go.AddComponent<Rigidbody2D>().Set(r => { r.gravityScale = 2.5f; r.freezeRotation = true; });
        // The box spans y 0.416 to 0.786; the foot circle's centre is at 0.2, so its bottom
        // touches the ground top at y 0.
        Box(go, 0.35f, 0.37f, false, -0.0094f, 0.101f);
        Circle(go, 0.2f, false, 0, -0.3f);
        var sprite = Obj("Spriteplayer", go, 20, 0.5f);
        var model = Obj("model", sprite, 20, 0.524f);
        model.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        model.AddComponent<SpriteRenderer>();
        p.amin3D = model.AddComponent<Animator>();
        Obj("a", model);
        Obj("b", model);
        Obj("weaponpoint", Obj("arm", model, 20.2f, 0.7f), 20.3f, 0.7f);
        Obj("Spriteplayer1", go);
        Obj("Player", go);
        var gun = Obj("amingun", go, 20.2f, 0.7f);
        p.amingun = gun.AddComponent<Animator>();
        Obj("weapon", gun);
        var blade = Obj("blade");
        var spin = Obj("blockgun", blade);
        // The blade prefab holds a spinning trigger child with its own body and sound.
        spin.AddComponent<blockgun>().Set(b => { b.speedmove = 8; b.speedmoveRotay = 720; });
        spin.AddComponent<Rigidbody2D>().gravityScale = 0;
        Box(spin, 0.4f, 0.4f, true);
        spin.AddComponent<AudioSource>();
        // The gun gets the blade as its prefab and starts hidden.
        gun.AddComponent<GetBlock>().blockgun = Prefab(blade);
        gun.SetActive(false);
        p.showstardie = Obj("showstardie", go);
        p.showstardie.SetActive(false);
        p.checkfalling = Obj("checkfalling", go);
        p.checkfalling.SetActive(false);
        var getitem = Obj("Getitem", go);
        getitem.AddComponent<Getitem>();
        Obj("efct", getitem).SetActive(false);

        var check = go.AddComponent<Playercheck>();
        check.speed = 3;
        check.sprite2 = model;
        check.checkenamy = Obj("checkenamy", go, 20.6f, 0.5f).transform;
        check.checkenamy1 = Obj("checkenamy1", go, 20.3f, 0.5f).transform;
        check.Checkhavetile = Obj("Checkhavetile", go, 20.5f, 0.2f).transform;
        // Set adds Smokejump and hands back the GameObject, so the smoke is registered as a prefab
        // in one expression.
        check.showsmokejump = Prefab(Obj("smoke").Set(s => s.AddComponent<Smokejump>()));
        check.showsmokejump.SetActive(false);

        p._speed = 5;
        p.glavity = 2.5f;
        p._jump = 8;
        p.maps = maps;
        p.bost = bost;
        p.killenamyefct = killeffect;
        p.Bom = Prefab(Obj("Bom"));
        p.Bom1 = Prefab(Obj("Bom1"));
        // A hidden trigger box, 0.5 by 0.3, tagged blockkillenamy.
        p.killenamy = Obj("killenamy", null, 0, 0, "blockkillenamy");
        Box(p.killenamy, 0.5f, 0.3f, true);
        p.killenamy.SetActive(false);
        var bat = Obj("bat");
        bat.AddComponent<block>();
        // The bat's box is switched off in the prefab.
        Box(bat, 0.5f, 0.5f, true).enabled = false;
        bat.AddComponent<AudioSource>();
        p.bat = Prefab(bat);
        var bullet = Obj("Bullet", null, 0, 0, "bullet");
        bullet.AddComponent<Bullet>().speed = 8;
        bullet.AddComponent<Rigidbody2D>();
        Box(bullet, 0.3f, 0.1f, true, 0, 0.05f);
        Circle(bullet, 0.1f);
        bullet.AddComponent<Animator>().enabled = false;
        Obj("sprite", bullet);
        Obj("hit", bullet).SetActive(false);
        p.bullet = Prefab(bullet);
        return go;
    }

    static void Run(Transform map, int number)
    {
        // The two grounds leave a gap from x 74 to 78; the die trigger, 4 wide and centred at 76,
        // y -3, lies exactly under it.
        Ground(map, 5, 74);
        Ground(map, 78, 210);
        Box(Obj("die", map, 76, -3, "die"), 4, 1, true);
        // Three coins at x 24, 25 and 26, just above the ground.
        for (var x = 24; x <= 26; x++) Coin(map, x, 0.4f);
        Box(Obj("diamond", map, 28, 0.65f, "diamond"), 0.4f, 0.4f, true);

        // Blocks sit at y 1.75 with a 0.5 box, spanning 1.5 to 2.0, each two units apart.
        Block(map, 31, "blockblack");
        Block(map, 33, "itemblock").haveitem = true;
        Block(map, 35, "itemblockcoin").Set(b => { b.coin = 3; b.haveitem = true; });
        Block(map, 37, "itemnam").itembig = true;
        Block(map, 39, "getneverdie").neverdie = true;
        var hidden = Block(map, 41, "getdiamond");
        hidden.haveitem = true;
        // The hidden block is a trigger with its sprite off, so it can be passed and isn't seen.
        hidden.GetComponent<BoxCollider2D>().isTrigger = true;
        hidden.GetComponent<SpriteRenderer>().enabled = false;
        var bostup = Block(map, 43, "bostup");
        bostup.coin = 1;
        // The boost item starts as a hidden child of its block.
        Obj("bostupitem", bostup.gameObject).AddComponent<BostUp>().gameObject.SetActive(false);
        Block(map, 47, "itemnam").itembig = true;

        // The last two flags choose the default 0.5 box and 0.3 circle.
        Enemy<BugsEnamy>(map, "bug", 52, 0.25f, "saudo", true, true);
        // The frog's body is its box; its circle, a trigger well inside the box, is never met before the box.
        Circle(Enemy<FlogEnamy>(map, "frog", 56, 0.25f, "frog", true, false).gameObject, 0.05f, true, 0, -0.15f);
        Snail(map, 60);
        Tile(map, 64, 0.5f, 1, 1);
        // A 1 by 1 box at y 0.5 puts the cannon's bottom on the ground.
        var cannon = Box(Obj("cannon", map, 67, 0.5f, "cannon"), 1, 1).gameObject;
        cannon.AddComponent<Cannon>().enabled = false;
        Circle(Obj("head", cannon, 67, 1.25f, "cannon"), 0.3f, true);
        Snail(map, 71);
        var cactus = Obj("cactusbase", map, 81, 0.5f);
        cactus.AddComponent<Cactus>().enabled = false;
        Box(Obj("cactus", cactus, 81, 0.5f, "cactus"), 0.5f, 1, true).gameObject.AddComponent<Animator>().enabled = false;
        Box(Obj("spikes", map, 84, 0.3f, "chong"), 1, 0.6f, true).gameObject.AddComponent<Hedgehog>();
        Enemy<Bird>(map, "bird", 87, 1.3f, "bird", false, true).Set(b => { b.maxup = 1; b.mindown = 0.5f; b.speed = 1; });
        Enemy<Dragon>(map, "dragon", 90, 0.3f, "bird", true, false);
        var line = Obj("spiderline", map, 93, 0);
        Obj("min", line, 93, 2.6f);
        Obj("max", line, 93, 0.8f);
        // The spider hangs under its line, between markers at y 2.6 and 0.8; unlike other enemies
        // it is enabled again after Enemy disabled it.
        Enemy<Spider>(line.transform, "spider", 93, 2, "bird", false, true).Set(s => { s.enabled = true; s.speed = 1; });
        Enemy<Crab>(map, "crab", 99, 0.25f, "crab", true, true);
        Box(Enemy<Fish>(map, "fish", 102, 0.6f, "fish", false, false).gameObject, 0.5f, 0.5f, true);
        // The octopus is met as the fish is, by a trigger box, which its kill turns off. The check of the shot, the swing and
        // the blade reads its first collider: a solid circle at its foot, left off. A child's foot, no enemy, stands it on the ground.
        var octopus = Enemy<Octopus>(map, "octopus", 105, 0.25f, "octopus", false, false).gameObject;
        // Radius 0.025 at offset -0.225 from y 0.25 puts the circle's bottom at y 0.
        Circle(octopus, 0.025f, false, 0, -0.225f).enabled = false;
        Box(octopus, 0.5f, 0.5f, true);
        // The foot box, 0.05 high at y 0.025, spans y 0 to 0.05.
        Box(Obj("foot", octopus, 105, 0.025f), 0.2f, 0.05f);
        // A 2 by 0.3 floating tile, renamed and retagged as the moving platform.
        Tile(map, 108, 3.5f, 2, 0.3f).Set(t => { t.name = "platform"; t.tag = "ptatformleftright"; t.AddComponent<ScrollbarObject>().enabled = false; });
        var fireball = Circle(Obj("fireball", map, 110, 6, "chong"), 0.3f, true).gameObject;
        fireball.AddComponent<CastleFireball>().enabled = false;
        Obj("particles", fireball).SetActive(false);
        // The water trigger covers x 112 to 124 and y 0 to 4, around the Water object at x 118.
        Box(Obj("water", map, 118, 2, "water"), 12, 4, true);
        Box(Obj("bostbig", map, 130, 2, "bostbig"), 1, 4, true);
        Pipe(map, 150);
        var flag = Obj("flag", map, 190, 2.5f, "win");
        Box(flag, 0.2f, 5, true);
        flag.AddComponent<Animator>();
        flag.AddComponent<Win>();
        // The flag's own win point sits at x 193, three units past the pole.
        Box(Obj("pointwin", flag, 193, 0.5f, "openneck"), 0.3f, 1, true);
        Obj("flag_stand", map, 190, 0);
        // A second win point at x 178 whose collider is off.
        Box(Obj("pointwin", map, 178, 0.5f, "openneck"), 0.3f, 1, true).enabled = false;
    }

    static GameObject Bonus()
    {
        var bost = Obj("Bost");
        // A separate bonus room: floor from -9 to 9, walls 6 high at ±9.5, five coins and an exit
        // pipe; it starts inactive.
        Ground(bost.transform, -9, 9);
        Tile(bost.transform, -9.5f, 3, 1, 6);
        Tile(bost.transform, 9.5f, 3, 1, 6);
        for (var x = -2; x <= 2; x++) Coin(bost.transform, x, 0.4f);
        Pipe(bost.transform, 5);
        bost.SetActive(false);
        return bost;
    }

    static void Boss(Transform map, int number)
    {
        // The way in is over the left wall: the player's jump clears its 2.5, the bosses' bodies don't.
        Tile(map, 160, 1.25f, 1, 2.5f);
        // The right wall at x 181 is 6 high; the left one at 160 tops out at 2.5.
        Tile(map, 181, 3, 1, 6);
        if (number == 10)
        {
            var line = Obj("bostbohungline", map, 170, 0);
            Obj("minleft", line, 164, 1.88f);
            Obj("maxright", line, 176, 1.88f);
            var boss = BossBody(Obj("bostbohung", line, 170, 1.88f, "bostbohung"));
            // The boss moves along a line whose markers lie at x 164 and 176.
            boss.AddComponent<BostBohung>().Set(b => { b.speed = 2; b.head = 5; });
        }
        else if (number == 20)
        {
            var boss = BossBody(Obj("boss2", map, 172, 1.88f, "boss2"));
            var b = boss.AddComponent<Bost2>();
            b.Set(s => { s.speed = -2; s.jump = 6; s.amin = boss.GetComponent<Animator>(); });
            b.Child = Obj("Child", boss);
            b.taget = Obj("taget", b.Child, 170.8f, 1.88f).transform;
            Obj("boss2", boss).AddComponent<SpriteRenderer>();
        }
        else if (number == 60)
        {
            var boss = Box(Obj("boss60", map, 176, 5, "boss60"), 2, 2).gameObject;
            boss.AddComponent<SpriteRenderer>();
            boss.AddComponent<Animator>();
            var b = boss.AddComponent<Boss60>();
            b.Set(s => { s.speedHorizontal = 3; s.speedVertical = 2; s.enamyBosst = boss; });
            b.pointLeft = Obj("pointLeft", map, 164, 5).transform;
            b.pointRight = Obj("pointRight", map, 178, 5).transform;
            b.pointDown = Obj("pointDown", map, 171, 0).transform;
            b.childCollider = Box(Obj("hitbox", boss), 1, 1, true);
            // Boss 60 gets 100 hp; boss 70 gets 10, the bodies of bosses 10 and 20 get 5.
            b.sliderHp = Slider(boss, 100);
        }
        else
        {
            var boss = Obj("boss70", map, 176, 1, "bosst70");
            boss.AddComponent<Rigidbody2D>();
            Box(boss, 2, 2);
            boss.AddComponent<Animator>();
            Obj("sprite", boss).AddComponent<SpriteRenderer>();
            boss70 = boss.AddComponent<BossLevel70>();
            boss70.childCollider = Box(Obj("hitbox", boss), 1, 1, true);
            Box(Obj("feet", boss), 1.8f, 0.2f, false, 0, -0.9f);
            boss70.sliderHp = Slider(boss, 10);
            // The boss's bullet starts inactive with no gravity, near the floor at x 174.5.
            boss70.bullet = Circle(Obj("boss70bullet", map, 174.5f, 0.3f, "chong"), 0.3f, true).gameObject;
            boss70.bullet.AddComponent<Rigidbody2D>().gravityScale = 0;
            boss70.bullet.SetActive(false);
        }
    }

    // Bostbohung and Bost2: resting on the ground at y 1.88, the head a trigger above the body.
    static GameObject BossBody(GameObject boss)
    {
        Obj("sprite", boss);
        boss.AddComponent<Rigidbody2D>().freezeRotation = true;
        // The box spans y 0 to 1.88 below the centre; the head circle, radius 0.75, is centred 0.8
        // above it.
        Box(boss, 1.5f, 1.88f, false, 0, -0.94f);
        Circle(boss, 0.75f, true, 0, 0.8f);
        boss.AddComponent<SpriteRenderer>();
        boss.AddComponent<Animator>();
        Slider(boss, 5);
        return boss;
    }

    static Slider Slider(GameObject boss, float max)
    {
        // The slider sits under a Canvas child; value starts equal to max, full health.
        var slider = Obj("Slider", Obj("Canvas", boss)).AddComponent<Slider>();
        slider.maxValue = max;
        slider.value = max;
        Obj("Fill", Obj("Fill Area", slider.gameObject)).AddComponent<Image>().color = new Color(0, 0, 1);
        return slider;
    }

    static void Snail(Transform map, float x)
    {
        var snail = Enemy<SnailEnamy>(map, "snail", x, 0.25f, "snail", true, false);
        snail.Set(s => { s.speed = 1; s.killenamyefct = killeffect; });
        Circle(snail.gameObject, 0.3f, true, 0, 0.1f);
        // The snail's target point sits 0.35 ahead and just below the ground.
        snail.taget = Obj("taget", snail.gameObject, x + 0.35f, -0.1f).transform;
    }

    static T Enemy<T>(Transform parent, string name, float x, float y, string tag, bool box, bool circle) where T : MonoBehaviour, new()
    {
        var go = Obj(name, parent, x, y, tag);
        if (box) Box(go, 0.5f, 0.5f);
        if (circle) Circle(go, 0.3f);
        go.AddComponent<Animator>().enabled = false;
        var enemy = go.AddComponent<T>();
        // Enemies and their animators start disabled; callers such as the spider switch them back
        // on.
        enemy.enabled = false;
        return enemy;
    }

    static ItemBlock Block(Transform map, float x, string tag)
    {
        var go = Box(Obj(tag, map, x, 1.75f, tag), 0.5f, 0.5f).gameObject;
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Animator>().enabled = false;
        return go.AddComponent<ItemBlock>();
    }

    static void Coin(Transform parent, float x, float y)
    {
        Box(Obj("coin", parent.gameObject, x, y, "coin"), 0.4f, 0.4f, true).gameObject.AddComponent<Animator>();
    }

    static void Ground(Transform parent, float from, float to)
    {
        // Centre and width come from the span with the top at y 0: from -9 to 9 gives centre 0,
        // width 18.
        Tile(parent, (from + to) / 2, -0.5f, to - from, 1);
    }

    static void Pipe(Transform parent, float x)
    {
        // The pipe spans y 0 to 1.5; its trigger, offset 0.85, covers 1.45 to 1.75 atop it.
        var pipe = Tile(parent, x, 0.75f, 1, 1.5f);
        pipe.tag = "treedowitem";
        Box(pipe, 0.8f, 0.3f, true, 0, 0.85f);
    }

    static GameObject Tile(Transform parent, float x, float y, float w, float h)
    {
        var go = Obj("tile", parent.gameObject, x, y, "tile");
        // The layer is looked up by its name "title".
        go.layer = LayerMask.NameToLayer("title");
        Box(go, w, h);
        return go;
    }

    static GameObject Item(GameObject go)
    {
        go.AddComponent<Rigidbody2D>().freezeRotation = true;
        Box(go, 0.4f, 0.4f);
        return go;
    }

    static GameObject Prefab(GameObject go)
    {
        EngineHost.Prefab(go);
        return go;
    }

    // A new object under parent, at (x, y) in the world, or at the parent's place when none is given.
    static GameObject Obj(string name, Object parent = null, float? x = null, float? y = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        // The parent may be given as a Transform or a GameObject; null leaves the object at the
        // root.
        go.transform.parent = parent as Transform ?? (parent as GameObject)?.transform;
        // x and y go together: giving x without y throws when y.Value is read.
        if (x != null) go.transform.position = new Vector3(x.Value, y.Value, 0);
        else go.transform.localPosition = Vector3.zero;
        return go;
    }

    static BoxCollider2D Box(GameObject go, float w, float h, bool trigger = false, float x = 0, float y = 0)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.offset = new Vector2(x, y);
        box.isTrigger = trigger;
        return box;
    }

    static CircleCollider2D Circle(GameObject go, float r, bool trigger = false, float x = 0, float y = 0)
    {
        var circle = go.AddComponent<CircleCollider2D>();
        circle.radius = r;
        circle.offset = new Vector2(x, y);
        circle.isTrigger = trigger;
        return circle;
    }

    /// <summary>
    /// Runs the setup on the target and returns it, so a component can be built and configured in
    /// one expression.
    /// </summary>
    static T Set<T>(this T target, System.Action<T> set)
    {
        set(target);
        return target;
    }
}
