using UnityEngine;

/// <summary>
/// On the player: a splash at the water surface when the player falls into the water.
/// </summary>
public class GenerateWaterSplash : MonoBehaviour
{
	public GameObject splashPrefab;

	private float lastPositionY;

	/// <summary>
	/// After the player was put somewhere: the height it is at now, so no splash comes of the move.
	/// </summary>
	public void SetPositionY(float positionY)
	{
		lastPositionY = positionY;
	}

	void LateUpdate()
	{
		Vector3 position = transform.position;
		float waterY = MainGame.instance.GetWaterY();

		if (lastPositionY > waterY && position.y <= waterY)
		{
			GameObject splash = MainGame.instance.InstantiateEffectGameObject(splashPrefab);
			splash.transform.position = new Vector3(position.x, waterY, position.z);
		}

		lastPositionY = position.y;
	}
}
