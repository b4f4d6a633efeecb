/// <summary>
/// Byte-backed enum of seventeen members, Step0 to Step16, with values 0 to 16.
/// </summary>
internal enum OperandType : byte
{
    Step0,
    Step1,
    Step2,
    Step3,
    Step4,
    Step5,
    Step6,
    Step7,
    Step8,
    Step9,
    Step10,
    Step11,
    Step12,
    Step13,
    Step14,
    Step15,
    Step16,
}
