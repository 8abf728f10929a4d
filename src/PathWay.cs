/*
 * Collects this object's child transforms as path nodes and, in edit and play mode, draws a
 * magenta line between each consecutive pair.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PathWay : MonoBehaviour
{
	public Transform[] nodes;
	
	public bool isCircular = false;
	
	void Start()
	{
		// The first Transform returned is this object's own, so it is skipped and only children
		// become nodes.
		Transform[] Wnodes = GetComponentsInChildren<Transform>();
		nodes =  new Transform[Wnodes.Length - 1];
		for(int i=0; i<nodes.Length ; i++)
		{
			nodes[i] = Wnodes[i+1];
		}
  
	}
	
	void Update()
	{
		for (int i=0; i < (nodes.Length - 1); i ++)
		{
			Debug.DrawLine(nodes[i].position - Vector3.down, nodes[i + 1].position - Vector3.down, Color.magenta);
		}
	}
}
