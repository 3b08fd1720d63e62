/*
 * On click, tells the panel to send to the friends selected there.
 */
using UnityEngine;

public class SendRequestsButton : MonoBehaviour
{
    public SendRequestsPanel requestsPanel;

	public SendRequestsButton() {}
	
    void OnClick()
    {
        requestsPanel.Send();
    }
}
