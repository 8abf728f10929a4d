using UnityEngine;

/// <summary>
/// Steers this object through path.nodes, turning toward the target then moving forward along its
/// facing.
/// </summary>
public class Way_Points : MonoBehaviour                 ///wolf walks with this script
{
	public Transform objectToMoveTowards;  ///wolf is moving towards this object (2nd node)

	public PathWay path;
	public float speed;
	public float turnSpeed;
	public int currentNodeIndex = 0;

	private Transform currentNodeTrasform;

	public bool isCustomStart=false;

	private bool follow = true;

	/// <summary>
	/// Lowercase start is not one of Unity's message names, so Unity never calls it by itself;
	/// follow stays true unless set otherwise.
	/// </summary>
	void start() //this function is used to set the default configurations

	{
		follow = false;
		Debug.Log("TrainWayPointFollow starts");
		if (isCustomStart) 
		{
			setCustomStartNode(objectToMoveTowards.gameObject);
		}
		else
		{
			currentNodeTrasform = path.nodes[currentNodeIndex].transform; // get the current node trasform
		}



	}

	void  Update ()  
	{
		if(this.gameObject.name.Equals("cu_cat")) 
		{
			this.gameObject.animation.Play("A_run"); ///Wolf Running
		}
		if (follow) //if follow is true then
		{
			// Clamp01 keeps the turn step within a full slerp on slow frames.
			var step = Mathf.Clamp01(turnSpeed * Time.deltaTime); /// rotate towards the  object using quaternion, it calculate how much  tarawl towards dest then rep
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(objectToMoveTowards.position - transform.position), step);
			// Movement is capped at one unit per frame however large speed or deltaTime is.
			step = Mathf.Clamp01(speed * Time.deltaTime);
			transform.position += transform.forward * step;                                                  /// move the gameObeject
			Debug.DrawLine(transform.position, objectToMoveTowards.position, Color.cyan);
			checkAndChangeNextNode();
		}
	}

	void checkAndChangeNextNode() // after reaching the 1rs node then switching to the 2nd node 
	{
		// A node counts as reached within 2 units; a step overshooting that band leaves the object
		// circling.
		if ((transform.position - path.nodes[currentNodeIndex].transform.position).magnitude < 2.0)  /// check wolf is reaching the node so that switching happens 
		{
			// The last node of a path that is not circular ends the walk there.
			if (currentNodeIndex == path.nodes.Length - 1) { follow = false; return; }
			currentNodeIndex++; ///current node is waypoint1 , for further follow the waypoint2
			objectToMoveTowards = path.nodes[currentNodeIndex]; ///change the objecttomovetowards  to next path.nodes[1]
		}
		// Circular paths jump back to node 0 when reaching the last index, so the last node is
		// never the target.
		if (path.isCircular == true && path.nodes.Length - 1 == currentNodeIndex) // looping the same path
		{
			currentNodeIndex = 0;                                                                        
			objectToMoveTowards = path.nodes[currentNodeIndex];
			currentNodeTrasform = path.nodes[currentNodeIndex].transform;//get the node trasform
		}
	}

	public void setNewPath(PathWay path_) //after finish the 1st stage next path will set through this method
	{
		Debug.Log("setting New Path for"+this.gameObject.name);
		path = path_;
		currentNodeIndex = 0;
		objectToMoveTowards = path.nodes[currentNodeIndex];
		currentNodeTrasform = path.nodes[currentNodeIndex].transform;
		// A new path leaves movement off until setCustomStartNode or other code sets follow.
		follow = false;
		
	}
	public void setCustomStartNode(GameObject customStartNode)  //setting custom initial node
	{
		Debug.Log("setting new path with custom node");
		for (int nodeIndex = 0; nodeIndex < path.nodes.Length; nodeIndex++) 
		{
			// Match is by name, first wins; with no match the index and target stay as they were
			// while follow is still turned on.
			if (customStartNode.name == path.nodes[nodeIndex].name) 
			{
				Debug.Log("---->customNodeIndex:"+nodeIndex);
				currentNodeIndex = nodeIndex;
				objectToMoveTowards = path.nodes[nodeIndex];
				currentNodeTrasform =  objectToMoveTowards.transform;
				break;
			}
		}
		follow = true;
	}
}
