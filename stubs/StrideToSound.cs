// Stand-in for the footstep asset's StrideToSound and its texture group (the rest of the asset is
// src/FootstepSystem.cs): which clips play on which ground textures up to a stride speed.
using System;
using UnityEngine;

[Serializable]
public class StrideToSound
{
    public float maxStrideSpeed;
    public float strideLength;
    public TextureGroup[] textureGroups = new TextureGroup[0];
}

[Serializable]
public class TextureGroup
{
    public Texture[] textures = new Texture[0];
    public AudioClip[] moveClips = new AudioClip[0];
    public AudioClip[] jumpClips = new AudioClip[0];
    public AudioClip[] landingClips = new AudioClip[0];
}
