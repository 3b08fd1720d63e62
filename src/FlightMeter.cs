/*
 * Shows the flight meter as a bar and a label. It refreshes without easing at start and with
 * easing on each FlightMeterUpdated event. In flight mode the label shows that mode's time left;
 * otherwise it shows the meter as a whole percent.
 */
using UnityEngine;

public class FlightMeter : MonoBehaviour {
	public LoadingBar progressBar;
	public UILabel progressLabel;
	
	private void Start() {
		
		MainGame.instance.FlightMeterUpdatedEvent += OnFlightMeterUpdated;
		
		Refresh(false);
	}
	
	public void OnDestroy() {
		if (MainGame.instance != null) {
			MainGame.instance.FlightMeterUpdatedEvent -= OnFlightMeterUpdated;
		}
	}
	
	private void OnFlightMeterUpdated() {
		Refresh(true);
	}
	
	public void Refresh(bool ease) {
		
		FlightMode flightMode = GetFlightMode();
		
		if (flightMode != null) {
			progressLabel.text = Utils.TimeUtils.GetTimeStringInMinutesOrSeconds(flightMode.GetTimeLeft(), Utils.TimeUnitStringFormat.Short);
		}
		else {
			// The meter is floored after scaling by 100, so 0.456 shows as 45 %.
			progressLabel.text = Mathf.FloorToInt(MainGame.instance.flightMeter * 100).ToString() + " %";
		}
		
		progressBar.SetProgress(MainGame.instance.flightMeter, ease);
	}
	
	private FlightMode GetFlightMode() {
		if (MainGame.instance.IsInFlightMode()) {
			return MainGame.instance.GetFlightMode();
		}
		return null;
	}
}
