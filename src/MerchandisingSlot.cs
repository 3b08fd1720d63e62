/*
 * Shows at most one merchandising entry prefab under this transform: the first available
 * MerchandisingSlotEntryDescription. Entry 280001 counts only when the current starter pack id is
 * 150008 or 150608. While an entry is shown, a dispatcher watches for its requirements becoming
 * unsatisfied. While none is shown, dispatchers watch every entry whose requirements could become
 * satisfied. Any dispatcher event rebuilds everything through RefreshEntry, and disabling tears
 * down both the children and the dispatchers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MerchandisingSlot : MonoBehaviour {
	/// <summary>
	/// Loaded once on first read; the list order decides which available entry wins.
	/// </summary>
	private List<MerchandisingSlotEntryDescription> _slotEntryDescriptions;
	public List<MerchandisingSlotEntryDescription> slotEntryDescriptions {
		get {
			if (_slotEntryDescriptions == null) {
				_slotEntryDescriptions = DescriptionDatabase.FindDescriptions<MerchandisingSlotEntryDescription>();
			}
            return _slotEntryDescriptions;
        }
    }

    /// <summary>
    /// Owned by this component and destroyed, then cleared, before each rebuild and on disable.
    /// </summary>
    private List<Requirements.RequirementEventDispatcher> requirementEventDispatchers = new List<Requirements.RequirementEventDispatcher>();

    private void OnEnable() {
        RefreshEntry();
    }

	private void OnDisable() {
        RemoveEntries();
        RemoveRequirementEventDispatchers();
    }

    public void ShowButton() {
        RefreshEntry();
    }

    private void RefreshEntry() {
        RemoveEntries();
        RemoveRequirementEventDispatchers();

		// With the CT package on first loading, nothing is shown and no dispatcher is created, so
		// only a later enable or ShowButton fills the slot.
		if (AlvaraHelper.packageType == AlvaraConstants.PACKAGETYPE_CT && AlvaraHelper.firstLoading) return ;

        var availableMerchandisingSlotEntryDescription = GetAvailableMerchandisingSlotEntryDescription();//只显示一个入口
        if (availableMerchandisingSlotEntryDescription != null) {
            GameObject instance = Utils.GameObjectUtils.InstantiateGameObject(availableMerchandisingSlotEntryDescription.prefab, transform);
            StarterPackPopupManager.instance.UpdateStartPack(Menus.instance.starterPackPopup.popupPos);

            // The shown entry is watched only if its requirements can become unsatisfied, so it is
            // removed once it stops being available.
            if (availableMerchandisingSlotEntryDescription.requirements != null && availableMerchandisingSlotEntryDescription.requirements.PossibleToUnsatisfy(null)) {
                var requirementEventDispatcher = availableMerchandisingSlotEntryDescription.requirements.CreateUnsatisfyEventDispatcher(null);
                requirementEventDispatcher.RequirementSatisfyEvent += OnRequirementEvent;
                requirementEventDispatchers.Add(requirementEventDispatcher);
            }
        } else {
            foreach (MerchandisingSlotEntryDescription slotEntryDescription in slotEntryDescriptions) {
                if (slotEntryDescription.requirements != null && slotEntryDescription.requirements.PossibleToSatisfy(null)) {
                    var requirementEventDispatcher = slotEntryDescription.requirements.CreateEventDispatcher(null);
                    requirementEventDispatcher.RequirementSatisfyEvent += OnRequirementEvent;//加入代理
                    requirementEventDispatchers.Add(requirementEventDispatcher);
                }
            }
        }
    }

    /// <summary>
    /// The firing requirement is ignored; any change rebuilds the whole slot.
    /// </summary>
    private void OnRequirementEvent(Requirements.Requirement requirement) {
        RefreshEntry();
    }

    //此处用来控制主界面入口
    private MerchandisingSlotEntryDescription GetAvailableMerchandisingSlotEntryDescription() {
        foreach (MerchandisingSlotEntryDescription slotEntryDescription in slotEntryDescriptions)
        {
            if (slotEntryDescription.IsAvailable(null))
            {
                if (slotEntryDescription.id == 280001)
                {
                    //判断获取新手礼包返回的itemId
                    int itemId = getStartPackageItem();
                    if(itemId == 150008 || itemId == 150608)
                        return slotEntryDescription;
                    else{
                        continue;
                    }
                }
                else{
                    return slotEntryDescription;
                }
            }
        }
        return null;
    }

    //获取启动包可获取的礼包
    private int getStartPackageItem(){
        // Returns the id of the first starter pack that is available on this platform and whose
        // date limit contains the local current time. Packs without a DateLimitRequirement are
        // skipped, and 0 means none matched.
        List<IAPStarterPackDescription> _iapStartGameDescriptions = IAPManager.purchaseManager.iapStartGameDescriptions;//后台配置文件
        foreach(IAPStarterPackDescription iapStarterPackDescription in _iapStartGameDescriptions){
            if(iapStarterPackDescription.IsAvailableOnCurrentPlatform()){   
                Requirements.DateLimitRequirement dateLimitRequirement = iapStarterPackDescription.requirements.FindRequirement<Requirements.DateLimitRequirement>();
                if(dateLimitRequirement != null) {
                    var currentTime =DateTime.Now;
                    var result = dateLimitRequirement.IsInLimited(currentTime);
                    if(result){
                        return iapStarterPackDescription.id;
                    }  
                }
            }
        }
        return 0;
    }

    private void RemoveEntries() {
        Utils.GameObjectUtils.DestroyAllChildren(transform);
    }

    private void RemoveRequirementEventDispatchers() {
        foreach (Requirements.RequirementEventDispatcher requirementEventDispatcher in requirementEventDispatchers) {
            requirementEventDispatcher.Destroy();
        }
        requirementEventDispatchers.Clear();
    }
}
