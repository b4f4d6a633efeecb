/*
 * Names a generic type as the wrapped type's name followed by a bracketed list of its type
 * arguments' assembly-qualified names.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection.Emit;

internal sealed class GenericTypeName : WrappedTypeName
{
    /// <summary>
    /// Built the first time Name2 is read and reused after that.
    /// </summary>
    private string m_cachedUniqueDllName;

    public TypeName[] TypeArguments;

    public override TypeNameKind Kind { get { return TypeNameKind.Generic2; } }

    public bool HasTypeArguments { get { return TypeArguments != null && TypeArguments.Length != 0; } }

    public GenericTypeName(TypeName returnValueReference) : base(returnValueReference) { }

    public override string Name2
    { 
        get 
        {
            return base.Name2 + CreateParameterNameSuffix(); 
        }
        set 
        { 
            // The name is derived from the base name and the arguments, so it cannot be assigned.
            throw new NotSupportedException("babel m10"); 
        } 
    }
    public override string AssemblyQualifiedName { get { return Name2 + ", " + AssemblyNames.FileVersion; } }
    /// <summary>
    /// With arguments A and B, the suffix is "[[A's qualified name],[B's qualified name]]"; with no
    /// arguments it is empty, so Name2 equals the base name.
    /// </summary>
    private string CreateParameterNameSuffix()
    {
        if (m_cachedUniqueDllName == null)
        {
            StringBuilder sb = new StringBuilder();
            bool appendParameterizedSuffix = HasTypeArguments;
            if (appendParameterizedSuffix)
            {
                sb.Append("[");
                for (int i = 0; i < TypeArguments.Length; i++)
                {
                    if (i > 0)
                        sb.Append(",");
                    sb.Append("[");
                    sb.Append(TypeArguments[i].AssemblyQualifiedName);
                    sb.Append("]");
                }
                sb.Append("]");
            }

            m_cachedUniqueDllName = sb.ToString();
        }
        return m_cachedUniqueDllName;
    }
}
