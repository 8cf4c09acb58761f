/*
 * Animates this mesh as a wave: each frame, every vertex's y is offset from its first-frame
 * position by a sine of time plus its coordinates, times 10.
 */
using UnityEngine;

public class WavesGenerator : MonoBehaviour {

	float scale = 10.0f;
	float speed = 1.0f;
	Vector3 [] baseHeight;

	void Update () {
		Mesh mesh = GetComponent<MeshFilter>().mesh;

		if (baseHeight == null) {
			baseHeight = mesh.vertices;
		}
		Vector3 [] vertices= new Vector3[baseHeight.Length];
		for (int i=0; i<vertices.Length; i++) {
			Vector3 vertex = baseHeight[i];
			vertex.y+=Mathf.Sin (Time.time * speed + baseHeight[i].x + baseHeight[i].y+ baseHeight[i].z)* scale;
			vertices[i] = vertex;
		}
		mesh.vertices = vertices;
		mesh.RecalculateNormals ();

	}

}
