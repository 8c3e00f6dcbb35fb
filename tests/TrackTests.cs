/*
 * Builds a small rail piece and a one-triangle tie, runs them through TrackMeshGenerator for
 * tracks made by one helper, and checks vertex counts and positions in the combined mesh. In that
 * mesh the rail copies come first, then the end caps, then the ties. A last test turns a WheelSpin
 * under a moving TrackCart and checks how far it has rotated.
 */
using System.Linq;
using UnityEngine;
using ZenFulcrum.Track;
using Xunit;

public class TrackTests : SceneTest
{
    // A rail piece spanning z -0.5..0.5: two side faces across z = 0 (rail) and one face at each
    // end (caps, the fourth and fifth corners); and a one-triangle tie.
    static readonly Mesh rail = new Mesh
    {
        vertices = new[] { new Vector3(0, 0, -0.5f), new Vector3(0, 1, -0.5f), new Vector3(0, 0, 0.5f), new Vector3(0, 1, 0.5f), new Vector3(1, 0, -0.5f), new Vector3(1, 0, 0.5f) },
        normals = new Vector3[6],
        uv = new Vector2[6],
        triangles = new[] { 0, 1, 2, 1, 3, 2, 0, 1, 4, 2, 3, 5 },
    };
    static readonly Mesh tie = new Mesh { vertices = new[] { Vector3.zero, Vector3.right, Vector3.up }, normals = new Vector3[3], uv = new Vector2[3], triangles = new[] { 0, 1, 2 } };

    /// <summary>
    /// Every track made here asks for a tie every 3 units and ends at end, turned yaw degrees about
    /// the vertical axis.
    /// </summary>
    static Track Track(Vector3 end, float yaw)
    {
        Track track = new GameObject("Track").AddComponent<Track>();
        track.tieInterval = 3;
        track.TrackEnd = new SimpleTransform(end, Quaternion.Euler(0, yaw, 0));
        return track;
    }

    static Mesh Generate(Track track)
    {
        TrackMeshGenerator generator = new TrackMeshGenerator();
        generator.SetMeshes(rail, tie);
        Mesh mesh = new Mesh();
        generator.GenerateMesh(mesh, track);
        return mesh;
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual);
    }

    [Fact]
    public void J30_StraightTrackGetsTenRailCopiesBothCapsAndThreeTies()
    {
        Mesh mesh = Generate(Track(new Vector3(0, 0, 10), 0));
        // 10 steps x 4 rail corners, 2 cap faces x 3, 3 ties x 3.
        Assert.Equal(40 + 6 + 9, mesh.vertices.Length);
        // Each rail step adds both side triangles, which is 6 indices, and each cap and tie adds
        // 3: 60 + 6 + 9.
        Assert.Equal(60 + 6 + 9, mesh.triangles.Length);
        Assert.True(mesh.triangles.All(t => t < mesh.vertices.Length));
        Near(Vector3.zero, mesh.vertices[0]);
        // Vertex 38 is the last step's third corner, so the rail copies stop exactly at the track
        // end, z = 10.
        Near(new Vector3(0, 0, 10), mesh.vertices[38]);
        Near(new Vector3(1, 0, 10), mesh.vertices[45]);
        // Caps fill vertices 40 to 45, and 45 is the end cap's extra corner. Ties start at 46 and
        // sit at the middles of three 10/3 unit thirds: z = 10/6, 30/6 and 50/6.
        Near(new Vector3(0, 0, 10 / 6f), mesh.vertices[46]);
        Near(new Vector3(0, 0, 50 / 6f), mesh.vertices[52]);

        // Taking the rail model away leaves only the ties.
        TrackMeshGenerator generator = new TrackMeshGenerator();
        generator.SetMeshes(rail, tie);
        // GenerateMesh refills the mesh from the first test, and the count of 9 shows that the
        // earlier 55 vertices are replaced, not added to.
        generator.SetMeshes(null, tie);
        generator.GenerateMesh(mesh, Track(new Vector3(0, 0, 10), 0));
        Assert.Equal(9, mesh.vertices.Length);
    }

    [Fact]
    public void J30_BentTrackEndsOnItsEndAndCapsOnlyItsFreeEndUnlessForced()
    {
        Track bent = Track(new Vector3(5, 0, 5), 90);
        bent.PrevTrack = Track(Vector3.forward, 0);
        // Anywhere in the asserted range of 7.5 to 8.5, this gives 8 rail steps and Floor(length /
        // 3) = 2 ties.
        int steps = (int)Mathf.Round(bent.Length);
        int ties = (int)Mathf.Floor(bent.Length / 3);
        Assert.InRange(bent.Length, 7.5f, 8.5f);
        Mesh mesh = Generate(bent);
        Assert.Equal(steps * 4 + 3 + ties * 3, mesh.vertices.Length);
        Near(new Vector3(5, 0, 5), mesh.vertices[steps * 4 - 2]);
        // The single cap follows the rail. Its extra corner, local (1, 0, 0.5), is turned by the
        // 90 degree yaw so that local x points along world -z, which puts it at (5, 0, 4).
        Near(new Vector3(5, 0, 4), mesh.vertices[steps * 4 + 2]);
        bent.NextTrack = bent.PrevTrack;
        Assert.Equal(steps * 4 + ties * 3, Generate(bent).vertices.Length);
        bent.forceEndCaps = true;
        Assert.Equal(steps * 4 + 6 + ties * 3, Generate(bent).vertices.Length);
    }

    [Fact]
    public void J31_WheelTurnsByTheCartsTravelAboutItsRightAxis()
    {
        TrackCart cart = new GameObject("Cart").AddComponent<TrackCart>();
        // Yawed 90 degrees, the cart's forward is +x and its right axis is (0, 0, -1).
        cart.transform.rotation = Quaternion.Euler(0, 90, 0);
        cart.gameObject.AddComponent<Rigidbody>().velocity = cart.transform.forward;
        cart.CurrentTrack = Track(Vector3.forward, 0);
        WheelSpin wheel = new GameObject("Wheel").AddComponent<WheelSpin>();
        wheel.transform.parent = cart.transform;
        // One unit of travel is 4 radians on a 0.25 radius wheel, so up is turned to (sin 4, cos
        // 4, 0).
        Engine.Run(1);
        // 1 unit on a wheel of radius 0.25 is 229.18 degrees about (0, 0, -1).
        Near(new Vector3(-0.7568f, -0.6536f, 0), wheel.transform.rotation * Vector3.up);
    }
}
