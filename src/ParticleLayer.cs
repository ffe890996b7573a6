/*
 * Sets the sorting order of every particle renderer on this object and its children to one value,
 * which is stored in p_RenderQueue.
 */
using UnityEngine;

public class ParticleLayer : MonoBehaviour {
	private const int DefaultrenderQueue = 3000;
	
	[HideInInspector]
	public int p_RenderQueue;

	void Reset() {
		// An editor Reset puts every renderer back at order 0.
		set_Layer(0);
	}
	
	public void set_Layer(int int_Layer) {
		p_RenderQueue = int_Layer;
		ParticleSystem[] ParticleObj = GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem i in ParticleObj) {
			i.renderer.sortingOrder = int_Layer;
			Debug.Log ("material.renderQueue=" + i.renderer.sharedMaterial.renderQueue);
		}
	}
	
}
