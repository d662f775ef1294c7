/*
 * Pairs a material name with a texture name as two string fields.
 */
using UnityEngine;

internal struct OBJMaterial
{
    public string name;
    public string textureName;
}
