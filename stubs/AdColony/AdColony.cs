// Stand-in for the AdColony Unity SDK's AdColony class (global namespace; the SDK is not available here): only
// the hooks src/ sets. No video is ever available here, so nothing ever calls them.
public class AdColony
{
    public delegate void VideoStartedDelegate();
    public delegate void VideoFinishedDelegate(bool adShown);
    public delegate void V4VCResultDelegate(bool success, string name, int amount);

    public static VideoStartedDelegate OnVideoStarted;
    public static VideoFinishedDelegate OnVideoFinished;
    public static V4VCResultDelegate OnV4VCResult;
}
