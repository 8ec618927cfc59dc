using UnityEngine;

/// <summary>
/// The parent needs its own MeshFilter to receive the combined mesh.
/// </summary>
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class MeshCombiner : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}

	//Method to combine the meshes of childen in one single mesh, this way I can apply one render in a batch
	public void CombineMeshes(){
		// GetComponentsInChildren also returns this object's own MeshFilter, so its current mesh
		// is included and the object itself is deactivated in the loop, then reactivated afterwards.
		MeshFilter[] meshFilters = base.GetComponentsInChildren<MeshFilter>();
		CombineInstance[] combine = new CombineInstance[meshFilters.Length];
		int i = 0;
		Debug.Log(string.Format("{0} combining {1} meshes", base.name, meshFilters.Length));
		while (i < meshFilters.Length) {
			if(meshFilters[i] != null){
				combine[i].subMeshIndex = 0;
				combine[i].mesh = meshFilters[i].sharedMesh;
				// World matrices are used, so the result only lines up when the parent sits at the
				// identity transform.
				combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
				meshFilters[i].gameObject.SetActive(false);
			}
			i++;
		}
		// A new Mesh uses 16-bit indices by default, so combined meshes with more than 65535
		// vertices will not fit.
		transform.GetComponent<MeshFilter>().sharedMesh = new Mesh();
		transform.GetComponent<MeshFilter>().sharedMesh.CombineMeshes(combine);
		gameObject.SetActive(true);
	}

}
