/*
 * Numbers eight 3D rendering techniques, zero to seven, counting up implicitly.
 */
namespace A
{
    enum RenderingTechniqueIndex3D : int
    {
        Technique0 = 0,
        Technique1,
        Technique2,
        Technique3,
        Technique4,
        Technique5,
        Technique6,
        Technique7
    }
}
