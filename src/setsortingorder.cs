using UnityEngine;

public class setsortingorder : MonoBehaviour {

    public int sortingOrder;
	// Use this for initialization
	void Start () {
     
        // Lets mesh objects such as TextMesh be layered against sprites by sorting order.
        this.gameObject.GetComponent<MeshRenderer>().sortingOrder = sortingOrder;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
