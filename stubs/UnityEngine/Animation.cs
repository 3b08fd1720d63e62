// Stand-in for UnityEngine's Animation (Unity is not available here): only what src/ uses.
// It keeps which clip plays and which are queued. The clips' art is absent, so every clip lasts
// ClipLength seconds of game time (Time.time); then the next queued clip starts, or none plays.
// Play() without a name plays the default clip, named "" here.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public const float ClipLength = 1f;

        private string playing;
        private float playingEnds;
        // Replaced, never changed in place, so a copy made by Instantiate does not share it.
        private string[] queued = new string[0];

        public bool isPlaying
        {
            get
            {
                Advance();
                return playing != null;
            }
        }

        public bool IsPlaying(string name)
        {
            Advance();
            return playing != null && playing == name;
        }

        public bool Play()
        {
            return Play("");
        }

        /// <summary>Plays the clip from its start, stopping the one playing and the queued ones.</summary>
        public bool Play(string animation)
        {
            queued = new string[0];
            Start(animation, Time.time);
            return true;
        }

        /// <summary>Plays the clip when the ones playing and queued before it have finished.</summary>
        public void PlayQueued(string animation)
        {
            Advance();
            if (playing == null)
            {
                Start(animation, Time.time);
                return;
            }
            string[] longer = new string[queued.Length + 1];
            queued.CopyTo(longer, 0);
            longer[queued.Length] = animation;
            queued = longer;
        }

        public void Stop()
        {
            playing = null;
            queued = new string[0];
        }

        private void Start(string animation, float at)
        {
            playing = animation;
            playingEnds = at + ClipLength;
        }

        private void Advance()
        {
            while (playing != null && Time.time >= playingEnds)
            {
                if (queued.Length == 0)
                {
                    playing = null;
                    break;
                }
                string next = queued[0];
                string[] rest = new string[queued.Length - 1];
                System.Array.Copy(queued, 1, rest, 0, rest.Length);
                queued = rest;
                Start(next, playingEnds);
            }
        }
    }
}
