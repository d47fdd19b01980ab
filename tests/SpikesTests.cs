/*
 * Checks the spike scene, level 1, loaded fresh for each test: spike waves spawn on all four edges
 * with a rotation per edge, spikes ease to a stop just inside their edge before their collider
 * turns on, retract on request, destroy each other, and break the ball. The bouncing spike is
 * checked for its diagonal start and its bounce off a wall. Time is advanced with Engine.Run and
 * objects are counted or found by name.
 */
using System;
using UnityEngine;
using Xunit;

public class SpikesTests : SceneTest
{
    /// <summary>
    /// Names of the spikes on each edge, so Count(Edges) totals all four edges.
    /// </summary>
    static readonly string[] Edges = { "SpikeDown", "SpikeUp", "SpikeRight", "SpikeLeft" };

    [Fact]
    public void SpikeWavesComeOnEveryEdge()
    {
        Load(1);
        // No spike exists at 0.4 s but one has spawned by 0.55 s, so the first wave falls between
        // the two.
        Engine.Run(0.4f);
        Assert.Equal(0, Count(Edges));
        Engine.Run(0.15f);
        int wave = Count("SpikeDown");
        Assert.InRange(wave, 1, 3);
        Assert.All(Edges, edge => Assert.Equal(wave, Count(edge)));
        Assert.Equal(Quaternion.identity, Find("SpikeDown").transform.rotation);
        Assert.Equal(Quaternion.Euler(new Vector3(0f, 0f, 180f)), Find("SpikeUp").transform.rotation);
        Assert.Equal(Quaternion.Euler(new Vector3(0f, 0f, 90f)), Find("SpikeRight").transform.rotation);
        Assert.Equal(Quaternion.Euler(new Vector3(0f, 0f, -90f)), Find("SpikeLeft").transform.rotation);
        Get<SpawnSpikes>("Spawner").Spawn = true;
        Engine.Run(0.15f);
        // A requested wave has not yet appeared 0.15 s later; within 0.1 s more, one to three
        // spikes arrive per edge.
        Assert.Equal(4 * wave, Count(Edges));
        Engine.Run(0.1f);
        Assert.InRange(Count(Edges), 4 * wave + 4, 4 * wave + 12);
    }

    [Fact]
    public void SpikesEaseInsideTheirEdgeRetractAndBreakTheBall()
    {
        Load(1);
        Engine.Run(0.55f);
        GameObject spike = Find("SpikeDown");
        PolygonCollider2D collider = spike.GetComponent<PolygonCollider2D>();
        float edge = Find("Down").transform.position.y;
        Engine.Run(0.6f);
        float stop = spike.transform.position.y;
        // The spike settles 0.01 to 0.1 above the Down edge, with its collider still off, so the
        // hit below leaves the ball intact.
        Assert.InRange(stop, edge + 0.01f, edge + 0.1f);
        Assert.False(collider.enabled);
        Hit("SpikeDown");
        Assert.True(Shown("Ball"));
        Engine.Run(0.5f);
        Assert.Equal(stop, spike.transform.position.y);
        Assert.True(collider.enabled);
        spike.GetComponent<SpikeMove>().SpikeBackDown = true;
        Engine.Run(1f);
        Assert.False(collider.enabled);
        Assert.InRange(spike.transform.position.y, edge - 0.25f, edge - 0.01f);

        int up = Count("SpikeUp");
        int right = Count("SpikeRight");
        // Two spikes that collide remove one from each edge's count.
        Hit("SpikeUp", "SpikeRight");
        Assert.Equal(up - 1, Count("SpikeUp"));
        Assert.Equal(right - 1, Count("SpikeRight"));
        Hit("SpikeLeft");
        Assert.False(Shown("Ball"));
        Assert.Equal(1, Count("Ball Outline(Clone)"));
        Assert.Equal(1, Said("sound: Crash Hit"));
        Assert.True(Shown("Retry Panel"));
    }

    [Fact]
    public void BouncingSpikeStartsOnADiagonalAndBreaksTheBall()
    {
        Load(1);
        GameObject spike = Find("Bouncer");
        Vector2 velocity = spike.GetComponent<Rigidbody2D>().velocity;
        Vector3 place = spike.transform.position;
        // Each axis is √2, so the speed is 2 along a diagonal.
        Assert.Equal(Math.Sqrt(2.0), Math.Abs(velocity.x), 4);
        Assert.Equal(Math.Sqrt(2.0), Math.Abs(velocity.y), 4);
        Assert.Equal(1.5f, Math.Abs(place.x), 4);
        // Opposite signs mean the spike starts at x = ±1.5 heading toward the centre.
        Assert.True(place.x * velocity.x < 0f);
        if (velocity.y > 0f)
        {
            Assert.InRange(place.y, -0.6f, 0.8f);
        }
        else
        {
            Assert.InRange(place.y, 1.2f, 2.4f);
        }
        Assert.False(spike.GetComponent<PolygonCollider2D>().enabled);
        Engine.Run(0.8f);
        Assert.True(spike.GetComponent<PolygonCollider2D>().enabled);
        // Striking the Left wall only plays a tap sound, and the ball survives.
        Hit("Bouncer", "Left");
        Assert.Equal(1, Said("sound: ButtonTap"));
        Assert.True(Shown("Ball"));
        Hit("Bouncer");
        Assert.False(Shown("Ball"));
        Assert.Equal(1, Count("CrashParticles(Clone)"));
        Assert.Equal(1, Said("sound: Crash Hit"));
    }
}
