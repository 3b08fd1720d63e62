// Stand-in for UnityEngine's AudioSource (Unity is not available here): only what src/ and the
// game's audio helpers use. Nothing is heard; it keeps its settings and whether it plays. The
// clips' sound is absent, so Play lasts ClipLength seconds of game time (Time.time), or until
// Stop when it loops. A one-shot changes nothing that can be read.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public const float ClipLength = 1f;

        private bool playing;
        private float playingEnds;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }

        public bool isPlaying
        {
            get { return playing && (loop || Time.time < playingEnds); }
        }

        public void Play()
        {
            playing = clip != null;
            playingEnds = Time.time + ClipLength;
        }

        public void PlayOneShot(AudioClip clip)
        {
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
