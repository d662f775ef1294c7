/*
 * Writes every enabled mesh under the object named Scene into one Wavefront OBJ file named House
 * in the persistent data path, along with a matching MTL material file. SaveObj deletes the old
 * OBJ, and MeshesToFile resets the shared index offsets. It writes an mtllib header and appends
 * each mesh's text from MeshToString, which also collects the materials it meets into a dictionary
 * keyed by name. MaterialsToFile turns that dictionary into MTL entries and copies any referenced
 * texture next to them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class ExportOBJ : MonoBehaviour
{
	private Transform Scene;
	/// <summary>
	/// Running counts of v, vn and vt lines written so far in the current file. OBJ indices count
	/// across the whole file, so each mesh adds these to its own local indices. They are static, so
	/// every instance shares them.
	/// </summary>
	private static int vertexOffset = 0;
	private	static int normalOffset = 0;
	private static int uvOffset = 0;

	public void Awake()
	{
		this.Scene = GameObject.Find("Scene").transform;
	}

	public void SaveObj()
	{
		MeshFilter[] mf = this.Scene.GetComponentsInChildren<MeshFilter>();
		
		// With no meshes nothing is deleted or written, so an earlier House file stays as it was.
		if (mf.Length > 0)
		{
			string filename = "House";
			DeleteFile(Application.persistentDataPath, filename + ".obj");
			MeshesToFile(mf, Application.persistentDataPath, filename);
		}
	}


	private void MeshesToFile(MeshFilter[] mf, string path, string filename)
	{
		// This must run before any mesh is written, because it sets back to zero the offsets left
		// by a previous export.
		Dictionary<string, OBJMaterial> materialList = PrepareFileWrite();
		using (StreamWriter sw = new StreamWriter(path + "//" + filename + ".obj"))
		{
			sw.Write(string.Concat("mtllib ./", filename, ".mtl\n"));
			for (int i = 0; i < mf.Length; i++)
			{
				if (mf[i].GetComponent<Renderer>().enabled)
				{
					sw.Write(this.MeshToString(mf[i], materialList));
				}
			}
		}
		this.MaterialsToFile(materialList, path, filename);
	}

	private void MaterialsToFile(Dictionary<string, OBJMaterial> materialList, string path, string filename)
	{
		using (StreamWriter sw = new StreamWriter(path + "/" + filename + ".mtl"))
		{
			foreach (KeyValuePair<string, OBJMaterial> kvp in materialList)
			{
				sw.Write("\n");
				sw.Write("newmtl {0}\n", kvp.Key);
				sw.Write("Ka  0.6 0.6 0.6\n");
				sw.Write("Kd  0.6 0.6 0.6\n");
				sw.Write("Ks  0.9 0.9 0.9\n");
				sw.Write("d  1.0\n");
				sw.Write("Ns  0.0\n");
				sw.Write("illum 2\n");
				
				// The texture name is cut after its last slash, so Textures/wood becomes wood, and
				// the map_Kd entry names that file relative to the MTL.
				if (kvp.Value.textureName != null)
				{
					string destinationFile = kvp.Value.textureName;
					
					int stripIndex = destinationFile.LastIndexOf('/');
					
					if (stripIndex >= 0)
					{
						destinationFile = destinationFile.Substring(stripIndex + 1).Trim();
					}
					
					string relativeFile = destinationFile;
					
					destinationFile = path + "/" + destinationFile;
					
					
					Debug.Log("Copying texture from " + kvp.Value.textureName + " to " + destinationFile);
					
					try
					{    //Copy the source file
						System.IO.File.Copy(kvp.Value.textureName, destinationFile, true);
					}
					catch
					{
					}
					
					
					
					sw.Write("map_Kd {0}", relativeFile);
					
										
					
				}
				
				sw.Write("\n\n\n");
			}
			
		}

	}

	private string MeshToString(MeshFilter mf, Dictionary<string, OBJMaterial> materialList)
	{
		// Objects on layer 15 yield null, which StreamWriter.Write writes as nothing. They leave
		// no group in the file and do not advance the offsets.
		if (mf.gameObject.layer == 15)
		{
			return null;
		}
		
		Mesh mesh = mf.sharedMesh;
		Material[] sharedMaterials = mf.GetComponent<Renderer>().sharedMaterials;
		StringBuilder sb = new StringBuilder();
		sb.Append("g ").Append(mf.name).Append("\n");
		foreach (Vector3 v in mesh.vertices)
		{
			Vector3 wv = mf.transform.TransformPoint(v);
			// Negating x mirrors the mesh into the other handedness. Vertices are written in world
			// space, so each group sits where it was in the scene.
			sb.Append(string.Format("v {0} {1} {2}\n", new object[] {-wv.x, wv.y, wv.z}));
		}
		sb.Append("\n");
		foreach (Vector3 v in mesh.normals)
		{
			Vector3 wv = mf.transform.TransformDirection(v);
			sb.Append(string.Format("vn {0} {1} {2}\n", new object[] {-wv.x, wv.y, wv.z}));
		}
		sb.Append("\n");
		foreach (Vector3 v in mesh.uv)
		{	
			sb.Append(string.Format("vt {0} {1}\n", new object[] {v.x, v.y}));
		}
		for (int material = 0; material < mesh.subMeshCount; material++)
		{
			sb.Append("\n");
			sb.Append("usemtl ").Append(sharedMaterials[material].name).Append("\n");
			sb.Append("usemap ").Append(sharedMaterials[material].name).Append("\n");
			
			//See if this material is already in the materiallist
			try
			{
				OBJMaterial objMaterial = new OBJMaterial();
				
				objMaterial.name = sharedMaterials[material].name;
				
				if (sharedMaterials[material].mainTexture)
					objMaterial.textureName = sharedMaterials[material].mainTexture.name;
				else
					objMaterial.textureName = null;
				
				// Dictionary.Add throws ArgumentException on a repeated name, and the catch lets
				// the first material seen under that name stand.
				materialList.Add(objMaterial.name, objMaterial);
			}
			catch (ArgumentException)
			{
				//Already in the dictionary
			}
			
			
			int[] triangles = mesh.GetTriangles(material);
			// OBJ indices start at 1. If earlier meshes wrote 24 vertices, local index 0 becomes
			// 25.
			for (int i = 0; i < triangles.Length; i += 3)
			{
				//Because we inverted the x-component, we also needed to alter the triangle winding.
				// Each corner is vertex/uv/normal, every index with its own offset.
				sb.Append(string.Format("f {1}/{4}/{7} {0}/{3}/{6} {2}/{5}/{8}\n", new object[] {
					triangles[i] + 1 + ExportOBJ.vertexOffset, triangles[i + 1] + 1 + ExportOBJ.vertexOffset, triangles[i + 2] + 1 + ExportOBJ.vertexOffset,
					triangles[i] + 1 + ExportOBJ.uvOffset, triangles[i + 1] + 1 + ExportOBJ.uvOffset, triangles[i + 2] + 1 + ExportOBJ.uvOffset,
					triangles[i] + 1 + ExportOBJ.normalOffset, triangles[i + 1] + 1 + ExportOBJ.normalOffset, triangles[i + 2] + 1 + ExportOBJ.normalOffset}));
			}
		}
		// Offsets advance only after all submeshes of this mesh are written, because every submesh
		// indexes the same vertex arrays.
		ExportOBJ.vertexOffset  += mesh.vertices.Length;
		ExportOBJ.normalOffset  += mesh.normals.Length;
		ExportOBJ.uvOffset += mesh.uv.Length;
		return sb.ToString();
	}
	private void Clear()
	{
		ExportOBJ.vertexOffset = 0;
		ExportOBJ.normalOffset = 0;
		ExportOBJ.uvOffset = 0;
	}
	private Dictionary<string, OBJMaterial> PrepareFileWrite()
	{
		Clear();
		return new Dictionary<string, OBJMaterial>();
	}

	private void CreateFile(string path, string name, string info)
	{
		StreamWriter sw;
		FileInfo t = new FileInfo(path + "//" + name);
		if (!t.Exists)
		{
			sw = t.CreateText();
		}
		else
		{
			sw = t.AppendText();
		}
		sw.WriteLine(info);
		sw.Close();
		sw.Dispose();
	}
	private void DeleteFile(string path, string name)
	{
		
		System.IO.File.Delete(path + "//" + name);
	}
}
