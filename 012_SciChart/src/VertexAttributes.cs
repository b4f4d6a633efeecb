/*
 * Vertex layout flags. ComponentMask 7 selects the low three bits for position, color and texture,
 * so TextureColor & ComponentMask is 6. The higher bits add normal, tangent, bitangent and
 * padding.
 */
using System;

[Flags]
internal enum VertexAttributes
{
    ComponentMask = 7,
    None = 0,
    Position = 1,
    Color = 2,
    PositionColor = 3,
    Texture = 4,
    TexturePosition = 5,
    TextureColor = 6,
    Normal = 16,
    Tangent = 32,
    Bitangent = 64,
    Padding = 128,
}
