/*
 * Moves physics onto a hidden clone of this skeleton. The clone keeps the joints, rigidbodies and
 * colliders, and the original loses them. Each fixed step, the clone's root rigidbody is moved to
 * follow the original, and matched bones copy their local pose back from the clone.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkeletonUtilityKinematicShadow : MonoBehaviour {
	public Transform parent;
	Dictionary<Transform, Transform> shadowTable;
	public bool hideShadow = true;

	GameObject shadowRoot;

	void Start () {
		shadowRoot = (GameObject)GameObject.Instantiate(this.gameObject);		
		if (hideShadow) {
			shadowRoot.hideFlags = HideFlags.HideInHierarchy;
		}

		if (parent == null)
			shadowRoot.transform.parent = transform.root;
		else
			shadowRoot.transform.parent = parent;

		shadowTable = new Dictionary<Transform, Transform>();
		// Removing the copied component keeps the clone from building a shadow of its own.
		Destroy(shadowRoot.GetComponent<SkeletonUtilityKinematicShadow>());

		shadowRoot.transform.position = transform.position;
		shadowRoot.transform.rotation = transform.rotation;

		// The clone's scale is reset to one, so joint anchors are rescaled to match. For example,
		// a world x-scale of 2 puts this point 2 units away, which doubles every connectedAnchor.
		Vector3 shadowRight = transform.TransformPoint(Vector3.right);
		float distance = Vector3.Distance(transform.position, shadowRight);
		shadowRoot.transform.localScale = Vector3.one;

		Joint[] joints = shadowRoot.GetComponentsInChildren<Joint>();
		foreach (Joint j in joints) {
			j.connectedAnchor *= distance;
		}

		// The original keeps no joints, rigidbodies or colliders, so only the clone simulates
		// physics.
		Joint[] origJoints = GetComponentsInChildren<Joint>();
		foreach (Joint j in origJoints)
			Destroy(j);

		Rigidbody[] origRigidbodies = GetComponentsInChildren<Rigidbody>();
		foreach (Rigidbody r in origRigidbodies)
			Destroy(r);

		Collider[] colliders = GetComponentsInChildren<Collider>();
		foreach (Collider c in colliders)
			Destroy(c);

		SkeletonUtilityBone[] shadowBones = shadowRoot.GetComponentsInChildren<SkeletonUtilityBone>();
		SkeletonUtilityBone[] origBones = GetComponentsInChildren<SkeletonUtilityBone>();
		foreach (SkeletonUtilityBone b in origBones) {
			// The root bone is skipped because the clone's root rigidbody drives it in
			// FixedUpdate.
			if (b.gameObject == gameObject)
				continue;

			foreach (SkeletonUtilityBone shadow in shadowBones) {
				// Only shadow bones with a Rigidbody are paired, matched by boneName with the
				// first match winning.
				if (shadow.GetComponent<Rigidbody>() == null)
					continue;

				if (shadow.boneName == b.boneName) {
					shadowTable.Add(shadow.transform, b.transform);
					break;
				}
					
			}
		}

		// The clone's bones are removed so they do not set their own transforms against the
		// physics result.
		foreach (SkeletonUtilityBone sb in shadowBones)
			Destroy(sb);
	}
	void FixedUpdate () {
		shadowRoot.GetComponent<Rigidbody>().MovePosition(transform.position);
		shadowRoot.GetComponent<Rigidbody>().MoveRotation(transform.rotation);

		foreach (KeyValuePair<Transform, Transform> pair in shadowTable) {
			pair.Value.localPosition = pair.Key.localPosition;
			pair.Value.localRotation = pair.Key.localRotation;
		}
	}
}
