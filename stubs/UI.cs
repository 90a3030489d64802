// Stand-in for Unity's UnityEngine.UI Slider and Image, and the UnityEngine.SceneManagement namespace that two
// scripts name. Only the members that the game scripts call.
namespace UnityEngine.UI
{
    // Its minValue stays at Unity's default, 0.
    public class Slider : Behaviour
    {
        float value_;
        public float maxValue = 1f;
        public float value { get { return value_; } set { value_ = Mathf.Clamp(value, 0, maxValue); } }
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    // Named by block.cs and UnityAds.cs; nothing in them calls it. EngineHost.LoadLevel loads the levels.
    public static class SceneManager { }
}
