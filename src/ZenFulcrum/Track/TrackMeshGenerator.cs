/*
 * Builds a track's render mesh from a rail profile mesh and an optional tie mesh. SetMeshes must
 * run first: it splits the profile into a stretched rail part and end caps, then caches both.
 * GenerateMesh samples the curve, emits rail segments, adds caps at open ends, places evenly
 * spaced ties and writes everything into the target Mesh.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ZenFulcrum.Track {
public class TrackMeshGenerator {

	private const int MaxTiesCount = 800;

	#region MiniMeshes
	protected Mesh sourceRailMesh;
	protected Mesh tieMesh;

	protected MiniMesh railMesh;
	protected MiniMesh capMesh;
	protected struct Vertex {
		public Vector3 pos;
		public Vector3 normal;
		public Vector2 uv;
	}
	private delegate void _addFaceSig(int v1, int v2, int v3, Dictionary<int, int> mapping, MiniMesh dest);

	protected class MiniMesh {
		public List<Vertex> verts = new List<Vertex>();
		public List<int> tris = new List<int>();
	}
	#endregion

	protected float[] GetSteps(Track track) {
		// The number of samples is resolution times length, clamped to 1..300. For example,
		// resolution 2 on length 10 gives 20 steps and 21 fractions: 0, 0.05, ..., 1. A
		// zero-length track still yields [0, 1].
		int steps = (int)Mathf.Clamp(Mathf.Round(track.resolution * track.Length), 1, 300);
		var arr = new float[steps + 1];
		for (int i = 0; i <= steps; i++) {
			arr[i] = (float)i / steps;
		}
		return arr;
	}

	public void SetMeshes(Mesh sourceRailMesh, Mesh tieMesh) {
		this.tieMesh = tieMesh;
		// The tie mesh is always replaced, but the rail split is redone only when the source mesh
		// itself changes.
		if (sourceRailMesh == this.sourceRailMesh) return;

		this.sourceRailMesh = sourceRailMesh;
		railMesh = capMesh = null;
		if (!sourceRailMesh) return;

		railMesh = new MiniMesh();
		capMesh = new MiniMesh();

		var verts = sourceRailMesh.vertices;
		var normals = sourceRailMesh.normals;
		var uvs = sourceRailMesh.uv;

		var tris = sourceRailMesh.triangles;
		var railMap = new Dictionary<int, int>();
		var capMap = new Dictionary<int, int>();
		// Copies a source vertex into dest once and returns its new index. Rail and cap keep
		// separate maps, so a vertex used by both is duplicated into each.
		System.Func<int, Dictionary<int, int>, MiniMesh, int> mapVert = (v, mapping, dest) => {
			int newV;

			if (mapping.TryGetValue(v, out newV)) {
				return newV;
			} else {
				dest.verts.Add(new Vertex() {
					pos = verts[v],
					normal = normals[v],
					uv = uvs[v],
				});
				newV = dest.verts.Count - 1;
				mapping[v] = newV;
				return newV;

			}
		};

		_addFaceSig addFace = delegate(int v1, int v2, int v3, Dictionary<int, int> mapping, MiniMesh dest) {
			v1 = mapVert(v1, mapping, dest);
			v2 = mapVert(v2, mapping, dest);
			v3 = mapVert(v3, mapping, dest);

			dest.tris.Add(v1);
			dest.tris.Add(v2);
			dest.tris.Add(v3);
		};


		for (int i = 0; i < tris.Length; i += 3) {
			int t1 = tris[i];
			int t2 = tris[i + 1];
			int t3 = tris[i + 2];

			// Counts the corners at or behind z = 0. A triangle with all corners on one side
			// (count 0 or 3) is a cap; one that spans both sides joins the stretched rail.
			int caps = (verts[t1].z > 0 ? 0 : 1) + (verts[t2].z > 0 ? 0 : 1) + (verts[t3].z > 0 ? 0 : 1);
			if (caps == 0 || caps == 3) {
				addFace(t1, t2, t3, capMap, capMesh);
			} else {
				addFace(t1, t2, t3, railMap, railMesh);
			}
		}

		if (railMesh.tris.Count == 0) railMesh = null;
		if (capMesh.tris.Count == 0) capMesh = null;
	}

	public void GenerateMesh(Mesh mesh, Track track) {
		if (railMesh == null && capMesh == null  && !tieMesh) {
			mesh.Clear();
			return;
		}

		var verts = new List<Vector3>();
		var normals = new List<Vector3>();
		var uvs = new List<Vector2>();
		var tris = new List<int>();

		if (railMesh != null) {
			int vertC = verts.Count;

			SimpleTransform last = null;
			var steps = GetSteps(track);
			// One copy of the profile is made per gap between consecutive samples, so 21 samples
			// and a 10-vertex profile need 200 vertices.
			int vertNeed = (steps.Length - 1) * railMesh.verts.Count;
			int trisNeed = (steps.Length - 1) * railMesh.tris.Count;
			verts.EnsureSpace(vertNeed);
			normals.EnsureSpace(vertNeed);
			uvs.EnsureSpace(vertNeed);
			tris.EnsureSpace(trisNeed);

			foreach (var i in steps) {
				var cur = track.Curve.GetPointAt(i);

				if (last != null) {
					int trisC = verts.Count;
					foreach (var a in railMesh.verts) {
						var point = a.pos;
						// Back vertices are shifted by +0.5 and placed by the previous sample;
						// front ones are shifted by -0.5 and placed by the current sample. A
						// vertex at z = -0.5 lands on the previous sample and one at z = 0.5 on
						// the current one.
						if (point.z < 0) {
							point.z += 0.5f;
							var newPos = last * point;
							verts.Add(newPos);
							normals.Add(last.rotation * a.normal);
							uvs.Add(a.uv);
						} else {
							point.z -= 0.5f;
							var newPos = cur * point;
							verts.Add(newPos);
							normals.Add(cur.rotation * a.normal);
							uvs.Add(a.uv);
						}
					}
					foreach (int t in railMesh.tris) {
						tris.Add(t + trisC + vertC);
					}
				}

				last = cur;
			}
		}

		// Caps are built only where an end has no neighbouring track, or on both ends when
		// forceEndCaps is set.
		if (capMesh != null && (!track.NextTrack || !track.PrevTrack || track.forceEndCaps)) {
			var capVerts = new List<Vector3>();
			var capNorms = new List<Vector3>();
			var capUV = new List<Vector2>();
			var capTris = new List<int>();

			var start = new SimpleTransform(default(Vector3), default(Quaternion));
			var end = track.Curve.GetPointAt(1);

			int capN = (track.PrevTrack ? 0 : 1) + (track.NextTrack ? 0 : 1);

			int capVCount = capN * capMesh.verts.Count / 2;
			int capICount = capN * capMesh.tris.Count / 2;
			verts.EnsureSpace(capVCount);
			normals.EnsureSpace(capVCount);
			uvs.EnsureSpace(capVCount);
			tris.EnsureSpace(capICount);

			for (int i = 0; i < capMesh.tris.Count; i += 3) {
				var pos = capMesh.verts[capMesh.tris[i]].pos;

				SimpleTransform A;
				float dz;
				// Each cap triangle goes to the start or end according to its first vertex's z,
				// and is skipped if that end connects to another track.
				if (pos.z < 0) {
					if (track.PrevTrack && !track.forceEndCaps) continue;
					dz = 0.5f;
					A = start;
				} else {
					if (track.NextTrack && !track.forceEndCaps) continue;
					dz = -0.5f;
					A = end;
				}

				for (var j = 0; j < 3; j++) {
					var vi = capMesh.tris[i + j];
					var v = capMesh.verts[vi];
					var pos2 = v.pos;
					pos2.z += dz;
					capTris.Add(capVerts.Count);

					capVerts.Add(A * pos2);
					capNorms.Add(A.rotation * v.normal);
					capUV.Add(v.uv);
				}
			}


			int capTrisOffset = verts.Count;
			verts.AddRange(capVerts);
			normals.AddRange(capNorms);
			uvs.AddRange(capUV);

			foreach (int t in capTris) {
				tris.Add(t + capTrisOffset);
			}
		}


		if (tieMesh) {
			//how many ties to use
			float length = track.Length;
			// This is the number of whole ties that fit at the requested spacing, capped at
			// MaxTiesCount; a non-positive interval gives none.
			float count = Mathf.Floor(length / track.tieInterval);
			if (track.tieInterval <= 0) count = 0;
			if (count > MaxTiesCount) count = MaxTiesCount;

			//for consistant spacing, we need intervals that actually line up across the entire track
			float realInterval = length / count;
			// The first tie sits half an interval in. For example, length 10 with interval 3 gives
			// 3 ties spaced 3.33 apart, at 1.67, 5 and 8.33.
			float start = .5f * realInterval;

			var tieVerts = tieMesh.vertices;
			var tieNormals = tieMesh.normals;
			var tieUV = tieMesh.uv;
			var tieTris = tieMesh.triangles;

			int vertNeed = (int)count * tieVerts.Length;
			int trisNeed = (int)count * tieTris.Length;
			verts.EnsureSpace(vertNeed);
			normals.EnsureSpace(vertNeed);
			uvs.EnsureSpace(vertNeed);
			tris.EnsureSpace(trisNeed);


			//add ties
			var steps = track.Curve.GetIntervals(start, realInterval).GetEnumerator();
			for (int i = 0; i < count; i++) {
				// If the curve yields fewer positions than count, the remaining ties are dropped
				// with a warning.
				if (!steps.MoveNext()) {
					Debug.LogWarning("Tie count didn't match up", track);
					break;
				}

				var step = steps.Current;
				int vertC = verts.Count;

				for (int j = 0; j < tieVerts.Length; j++) {
					verts.Add(step * tieVerts[j]);
				}
				for (int j = 0; j < tieNormals.Length; j++) {
					normals.Add(step.rotation * tieNormals[j]);
				}
				for (int j = 0; j < tieUV.Length; j++) {
					uvs.Add(tieUV[j]);
				}
				for (int j = 0; j < tieTris.Length; j++) {
					tris.Add(vertC + tieTris[j]);
				}
			}
		}

		mesh.Clear();
		mesh.vertices = verts.ToArray();
		mesh.normals = normals.ToArray();
		mesh.uv = uvs.ToArray();
		mesh.triangles = tris.ToArray();
	}
}
}
