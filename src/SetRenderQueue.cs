/*
 * At start, sets the render queues of the renderer's shared materials: queue goes on the first
 * material, then queues[i] on material i up to the shorter length, so queues[0] overrides queue.
 */
using UnityEngine;

[AddComponentMenu("Effects/SetRenderQueue")]
[RequireComponent(typeof(Renderer))]
public class SetRenderQueue : MonoBehaviour {

	public int[] queues;
	public int queue = 1;

	// Use this for initialization
	protected void Start () {
		Renderer rend = GetComponent<Renderer>();
		if(!rend || !rend.sharedMaterial || queues == null)
			return;

		rend.sharedMaterial.renderQueue = queue;
		for(int i = 0; i < queues.Length && i < rend.sharedMaterials.Length; i++)
		{
			rend.sharedMaterials[i].renderQueue = queues[i];
		}
	}
}
