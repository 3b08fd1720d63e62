/// <summary>
/// Tapjoy back end that holds the option key strings for enabling logging on iOS and Android. Each
/// of its private callback methods forwards a result straight to the matching static Tapjoy.On
/// method, which updates Tapjoy's loading flags and raises its events. Its public overrides of the
/// TapjoyBase calls have empty bodies. Tapjoy's static back-end field is initialised with an
/// instance of this class.
/// </summary>
public class TapjoyOfficialBase : TapjoyBase
{
	private static string ENABLE_LOGGING_IOS = "TJC_OPTION_ENABLE_LOGGING";

	private static string ENABLE_LOGGING_ANDROID = "enable_logging";

	private void OnGetFullScreenAdSucceeded()
	{
		Tapjoy.OnGetFullScreenAdSucceeded();
	}

	private void OnGetFullScreenAdFailed()
	{
		Tapjoy.OnGetFullScreenAdFailed();
	}

	private void OnGetTapPointsSucceeded(int points)
	{
		Tapjoy.OnGetTapPointsSucceeded(points);
	}

	private void OnGetTapPointsFailed()
	{
		Tapjoy.OnGetTapPointsFailed();
	}

	private void OnSpendTapPointsSucceeded(int balance)
	{
		Tapjoy.OnSpendTapPointsSucceeded(balance);
	}

	private void OnSpendTapPointsFailed()
	{
		Tapjoy.OnSpendTapPointsFailed();
	}

	private void OnTapPointsEarned(int pointsEarned)
	{
		Tapjoy.OnTapPointsEarned(pointsEarned);
	}

	private void OnGetDisplayAdSucceeded()
	{
		Tapjoy.OnGetDisplayAdSucceeded();
	}

	private void OnGetDisplayAdFailed()
	{
		Tapjoy.OnGetDisplayAdFailed();
	}

	public override void Init(string applicationId, string secretKey, bool enableLogging)
	{
	}

	public override void GetDisplayAd()
	{
	}

	public override void ShowDisplayAd()
	{
	}

	public override void HideDisplayAd()
	{
	}

	public override void EnableDisplayAdAutoRefresh(bool enable)
	{
	}

	public override void MoveDisplayAd(int x, int y)
	{
	}

	public override void GetFullScreenAd()
	{
	}

	public override void ShowFullScreenAd()
	{
	}

	public override void ShowOffers()
	{
	}

	public override void GetTapPoints()
	{
	}

	public override void SpendTapPoints(int points)
	{
	}
}
