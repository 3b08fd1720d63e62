/*
 * Reports the no-money event every time the popup opens, and turns on the coin button when no
 * stone button is assigned.
 */
using UnityEngine;

public class IAPCantBuyCoinPopup : MonoBehaviour
{
    public GameObject coinbtn;
    public GameObject stonebtn;

    private void OnEnable()
    {
        GameEventManager.instance.NotifyNoMoney();
        if (stonebtn == null)
        {
            coinbtn.SetActive(true);
        }
    }

}
