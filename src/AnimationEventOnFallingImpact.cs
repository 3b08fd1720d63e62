/*
 * Responds to a falling-impact animation event by spawning an optional particle effect, playing an
 * optional impact clip and shaking the camera if a CameraShakeSource is attached. Gizmos mark each
 * offset.
 */
using UnityEngine;

public class AnimationEventOnFallingImpact : MonoBehaviour {
	public AudioClip impactAudioClip;
	public GameObject particle;
	public Vector3[] particlePositionOffsets = new Vector3[1];

	public void OnImpact(int offsetIndex) {
		if (particle != null) {
			GameObject particleInstance = MainGame.instance.InstantiateEffectGameObject(particle);
			particleInstance.transform.parent = transform;
			// offsetIndex must be a valid index into particlePositionOffsets. Parenting first
			// makes the offset local to this object, before AttachToRootScene runs and the
			// rotation is reset.
			particleInstance.transform.localPosition = particlePositionOffsets[offsetIndex];
            BradevioMainController.instance.AttachToRootScene(particleInstance.transform);
            particleInstance.transform.rotation = Quaternion.identity;
		}

		if (impactAudioClip != null) {
			Utils.AudioUtils.PlayAudio(this.gameObject, impactAudioClip, AudioChannelType.Character);
		}

        CameraShakeSource shakeSource = GetComponent<CameraShakeSource>();
        if (shakeSource != null) {
        	shakeSource.Shake();
        }
    }

    public void OnDrawGizmos() {
        Gizmos.color = Color.magenta;
        foreach (Vector3 particlePositionOffset in particlePositionOffsets) {
            Gizmos.DrawSphere(transform.TransformPoint(particlePositionOffset), 0.5f);
        }
    }
}
