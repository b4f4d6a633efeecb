/// <summary>
/// Eighteen slots numbered 0 to 17, where Sprite is 7, Stroke is 14 and Fill is 15.
/// </summary>
internal enum ShaderSlot
{
    Slot0,
    Slot1,
    Slot2,
    Slot3,
    Slot4,
    Slot5,
    Slot6,
    Sprite,
    Slot8,
    Slot9,
    Slot10,
    Slot11,
    Slot12,
    Slot13,
    Stroke,
    Fill,
    Slot16,
    Slot17
}
