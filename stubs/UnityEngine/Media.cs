// Plain stand-in for the Unity engine: sound, animation and looks. Nothing is heard or drawn; each
// keeps only what is playing or shown.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            objName = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>How many one-shot clips were started.</summary>
        public int oneShots;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>A clip played once over whatever plays; only the count is kept.</summary>
        public void PlayOneShot(AudioClip shot, float volumeScale = 1f)
        {
            oneShots++;
        }
    }

    public enum PlayMode
    {
        StopSameLayer,
        StopAll
    }

    public enum WrapMode
    {
        Default,
        Once
    }

    public class AnimationClip : Object
    {
        public AnimationClip(string name)
        {
            objName = name;
        }
    }

    public class AnimationState
    {
        public AnimationClip clip;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public WrapMode wrapMode;
        /// <summary>The name of the animation playing now.</summary>
        public string playing;

        public AnimationState this[string name]
        {
            get { return new AnimationState { clip = new AnimationClip(name) }; }
        }

        public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
        {
            playing = animation;
            return true;
        }

        public void CrossFade(string animation, float fadeLength, PlayMode mode)
        {
            playing = animation;
        }
    }

    public class Material : Object
    {
        public Material(string name)
        {
            objName = name;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }
}
