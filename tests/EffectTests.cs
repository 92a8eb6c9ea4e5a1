/*
 * Checks the effect scripts that Program.BuildFx builds by running the player loop frame by frame
 * at 1/60 s. The tests cover a light that fades and is then removed, the message printed when no
 * light is present, a pitch scaled once and two objects turning for one second.
 */
using System;
using System.IO;
using EpicToonFX;
using UnityEngine;
using Xunit;

public class EffectTests
{
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            PlayerLoop.RunFrame(1f / 60f);
    }

    [Fact]
    public void LightFadesOverItsLifeThenOnlyTheLightIsRemoved()
    {
        GameObject light = Program.BuildFx()[0];
        Frames(6);
        Assert.Equal(0.5f, light.GetComponent<Light>().intensity, 3);
        Frames(7);
        Assert.Null(light.GetComponent<Light>());
        Assert.NotNull(light.GetComponent<ETFXLightFade>());
        Frames(1);
    }

    [Fact]
    public void LightStaysWithoutKillAfterLife()
    {
        GameObject light = Program.BuildFx()[0];
        light.GetComponent<ETFXLightFade>().killAfterLife = false;
        Frames(20);
        // With killAfterLife off, the fade keeps going past zero, so after 20 frames the light
        // still exists and its intensity is negative.
        Assert.True(light.GetComponent<Light>().intensity < 0f);
    }

    [Fact]
    public void AnObjectWithoutLightSaysSoAndRuns()
    {
        GameObject light = Program.BuildFx()[0];
        UnityEngine.Object.Destroy(light.GetComponent<Light>());
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // Console output goes to a StringWriter for the two frames only and is restored before the
        // check.
        Console.SetOut(output);
        Frames(2);
        Console.SetOut(console);
        Assert.Contains("No light object found on light", output.ToString());
    }

    [Fact]
    public void PitchIsScaledOnceAtStart()
    {
        AudioSource audio = Program.BuildFx()[1].GetComponent<AudioSource>();
        audio.pitch = 2f;
        Frames(1);
        float pitch = audio.pitch;
        Assert.InRange(pitch, 1.8f, 2.2f);
        Frames(3);
        // The first frame scales the pitch to within 10% of 2; equality after three more frames
        // shows the scaling is not repeated.
        Assert.Equal(pitch, audio.pitch);
    }

    static void AssertTurn(float x, float y, float z, float w, Quaternion q)
    {
        Assert.Equal(new[] { x, y, z, w }, new[] { q.x, q.y, q.z, q.w }, (a, b) => Math.Abs(a - b) < 0.001f);
    }

    [Fact]
    public void RotationTurnsAboutOwnOrSceneAxes()
    {
        GameObject[] fx = Program.BuildFx();
        Frames(60);
        AssertTurn(0.5f, 0.5f, -0.5f, 0.5f, fx[2].transform.rotation);
        AssertTurn(0.5f, 0.5f, 0.5f, 0.5f, fx[3].transform.rotation);
    }
}
