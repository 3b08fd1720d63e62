/*
 * Holds two purchase buttons and exposes the second when the package type is the CT one, otherwise
 * the first.
 */
using UnityEngine;

public class GameOverPackagePopup : MenuElement {
	private GameOverPackageButton gameoverPackageButton;
	public GameOverPackageButton GameoverPackageButton  {
		get{ 
			if (AlvaraHelper.packageType == AlvaraConstants.PACKAGETYPE_CT) {
				return gameoverPackageButton2;
			}
			return gameoverPackageButton1;
		}
	}
	public GameOverPackageButton gameoverPackageButton1;
	public GameOverPackageButton gameoverPackageButton2;
}
