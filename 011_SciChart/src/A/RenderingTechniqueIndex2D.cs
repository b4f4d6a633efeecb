/*
 * Numbers the 2D rendering techniques; the polygon buffer selects SolidFill, TextureFill,
 * TextureFillPerPrimitive, Texture, TextureAlternate and HeightMap. Values after Technique2 count
 * up implicitly from 3.
 */
namespace A
{
    enum RenderingTechniqueIndex2D : int
    {
        Technique0 = 0,
        Technique1 = 1,
        Technique2 = 2,
        Technique3,
        Technique4,
        Technique5,
        Sprite,
        SolidFill,
        TextureFill,
        Texture,
        TextureAlternate,
        TextureFillPerPrimitive,
        HeightMap,
        Technique13,
        Technique14,
        Technique15,
        Technique16
    }
}
