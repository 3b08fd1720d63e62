/*
 * Adds nothing; all behaviour comes from IAPShopEntry.
 */
using UnityEngine;
using Utils;

public class PowerupShopEntry : IAPShopEntry {
}
