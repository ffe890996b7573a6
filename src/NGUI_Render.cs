/*
 * At Awake, sets the render queue of this object's material and of its direct children's
 * materials, unless RenderType is Normal.
 */
using UnityEngine;

public class NGUI_Render : MonoBehaviour {

	public EnumRenderType RenderType;
	/// <summary>
	/// レンダー優先度.
	/// </summary>
	private int RenderQueue = 90000;
	
	void OnValidate() {
	}
	
	// Use this for initialization
	void Awake () {
		if (RenderType == EnumRenderType.Normal) {return;}
		changeRender();
		
		renderer.material.renderQueue = RenderQueue;
		
	    // Only direct children are visited, not deeper descendants.
	    for (int i = 0; i < transform.childCount; ++i) {
	        Transform child = transform.GetChild(i);
			child.gameObject.renderer.material.renderQueue = RenderQueue;
	    }
	}
	
	/// <summary>
	/// Flomt keeps 90000, and any other non-Normal type gets -90000.
	/// </summary>
	void changeRender() {
		if (RenderType == EnumRenderType.Flomt) {
			RenderQueue *= 1;
		} else {
			RenderQueue *= -1;
		}
	}
}
