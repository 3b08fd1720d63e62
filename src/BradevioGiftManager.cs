/*
 * On wake, adds a GiftManager to this object with the Bradevio gift rules, then disables itself.
 */
using UnityEngine;

public class BradevioGiftManager : MonoBehaviour
{
    public BradevioGiftManager() {}
    
    void Awake()
    {
        GiftManager giftManager = gameObject.AddComponent<GiftManager>();
        giftManager.SetLogic(new BradevioGiftLogic());
        
        enabled = false;
    }
}
