/*
 * Builds a five-vertex, three-triangle mesh and assigns it to a MeshFilter. Awake adds the
 * renderer and an all-zero placeholder mesh, and UpdatePentagon replaces that mesh with one made
 * from five given positions. Awake must run first, since UpdatePentagon uses the renderer and mesh
 * it sets up.
 */
using UnityEngine;

public class pentagon_creator : MonoBehaviour {
	public MeshFilter meshfilter;
	public Material mat;
	Mesh mesh;
	MeshRenderer rnd;

	public Vector3[] vertex_list = new Vector3[5];
	public int[] triangles_list = new int[9];

	// Use this for initialization
	void Awake(){
		gameObject.AddComponent("MeshRenderer");
		mesh=GetComponent<MeshFilter>().mesh;
		rnd=GetComponent<MeshRenderer>();

		vertex_list[0] = Vector3.zero;
		vertex_list[1] = Vector3.zero;
		vertex_list[2] = Vector3.zero;
		vertex_list[3] = Vector3.zero;
		vertex_list[4] = Vector3.zero;
		mesh.vertices = vertex_list;
		
		triangles_list[0] = 0;
		triangles_list[1] = 1;
		triangles_list[2] = 2;
		
		triangles_list[3] = 0;
		triangles_list[4] = 2;
		triangles_list[5] = 3;
		
		triangles_list[6] = 3;
		triangles_list[7] = 2;
		triangles_list[8] = 4;
				
		// Triangles (0,1,2), (0,2,3) and (3,2,4) cover all five vertices. They are assigned after
		// the vertices because Unity rejects indices beyond the current vertex count.
		mesh.triangles = triangles_list;
		
		rnd.material=mat;
		
		mesh.Optimize();
		mesh.RecalculateNormals();
		
		meshfilter.sharedMesh=mesh;
	}

	public void UpdatePentagon(Vector3[] pos){
		// A new Mesh is built on every call and the previous one is destroyed.
		Destroy(mesh);
		mesh = new Mesh();
		
		// Reads only pos[0] to pos[4], so any extra entries are ignored.
		vertex_list[0] = pos[0];
		vertex_list[1] = pos[1];
		vertex_list[2] = pos[2];
		vertex_list[3] = pos[3];
		vertex_list[4] = pos[4];
		mesh.vertices = vertex_list;
		
		triangles_list[0] = 0;
		triangles_list[1] = 1;
		triangles_list[2] = 2;
		
		triangles_list[3] = 0;
		triangles_list[4] = 2;
		triangles_list[5] = 3;
		
		triangles_list[6] = 3;
		triangles_list[7] = 2;
		triangles_list[8] = 4;
				
		mesh.triangles = triangles_list;
		
		rnd.material=mat;
		
		mesh.Optimize();
		mesh.RecalculateNormals();
		
		meshfilter.sharedMesh=mesh;
	}
}
