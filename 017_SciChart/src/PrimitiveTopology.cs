internal enum PrimitiveTopology
{
    Draft,
    Low,
    Medium,
    High,
    Ultra,
}
