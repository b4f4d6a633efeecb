/*
 * Builds a DynamicMethod from a MethodDescriptor. It resolves the owner, result and input types,
 * lets the descriptor's body write the IL through DynamicILInfo, and adds a local-variable
 * signature and, when clauses exist, an exception section. CreateDynamicMethod runs the whole
 * path: it calls GetDynamicMethod, collects the emitted IL from a stream, then hands the clauses
 * to CreateExceptionBlock, which encodes them in the small or fat ECMA-335 layout. ReturnType and
 * ParameterTypes report the types from the latest CreateDynamicMethod call and are null before the
 * first one.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.IO;

internal sealed class DynamicMethodEmitter
{
    private readonly Module m_module;
    /// <summary>
    /// Both fields are reassigned by each CreateDynamicMethod call; m_fieldTypes keeps the inputs
    /// without the prepended owner parameter.
    /// </summary>
    private Type m_type;
    private Type[] m_fieldTypes;

    public Type ReturnType { get { return m_type; } }
    public Type[] ParameterTypes { get { return m_fieldTypes; } }

    public DynamicMethodEmitter(Module module)
    {
        m_module = module;
    }

    internal DynamicMethod CreateDynamicMethod(MethodDescriptor definition)
    {
        Type ownerType = TypeResolver.ResolveType(definition.Owner);
        m_type = TypeResolver.ResolveType(definition.Result);

        Type[] parameterTypes = TypeResolver.ResolveTypes(definition.Inputs);
        m_fieldTypes = parameterTypes;
        // When IsCompiled is false, the owner type becomes the first parameter: inputs (int,
        // string) give (owner, int, string), while ParameterTypes still reports (int, string).
        if (!definition.IsCompiled)
        {
            Type[] newParameterTypes = new Type[m_fieldTypes.Length + 1];
            newParameterTypes[0] = ownerType;
            if (m_fieldTypes.Length > 0)
                Array.Copy(m_fieldTypes, 0, newParameterTypes, 1, m_fieldTypes.Length);
            parameterTypes = newParameterTypes;
        }

        var method = GetDynamicMethod(definition.Name2, m_type, parameterTypes, ownerType);
        method.InitLocals = definition.IsPinned;

        DynamicILInfo ilInfo = method.GetDynamicILInfo();

        // Each Parameters entry is resolved and added in order as a local-variable type, so local
        // indexes in the IL follow this order.
        SignatureHelper sig = SignatureHelper.GetLocalVarSigHelper();
        for (int i = 0; i < definition.Parameters.Length; i++)
        {
            var fieldType = TypeResolver.ResolveType(definition.Parameters[i]);

            sig.AddArgument(fieldType);
        }

        byte[] sigArray = sig.GetSignature();
        ilInfo.SetLocalSignature(sigArray);

        byte[] code;
        using (MemoryStream ms = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                definition.Body.GenerateCode(definition, writer, ilInfo);

                if (definition.Locals.Length > 0)
                {
                    // Rounds the position up to a multiple of four before the exception section:
                    // 13 becomes 16, and 12 stays 12.
                    ms.Position += 3;

                    ms.Position &= ~3;
                    byte[] exceptionBlock = CreateExceptionBlock(ilInfo, definition.Locals, definition.IsEmitted);
                    ilInfo.SetExceptions(exceptionBlock);
                }

                code = ms.ToArray();
                ilInfo.SetCode(code, definition.Alignment);
            }
        }

        return method;
    }

    private static byte[] CreateExceptionBlock(DynamicILInfo dynamicIL, ParseState[] exceptions, bool enableJAOptimization)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                int numExceptions = exceptions.Length;
                // The small format stores the section size in one byte, so at most 20 clauses fit:
                // 20*12+4 is 244, and 21 would give 256. A true enableJAOptimization forces the
                // fat format whatever the count.
                if (!enableJAOptimization && numExceptions < 21)
                {
                    writer.Write((byte)1);

                    writer.Write((byte)(exceptions.Length * 12 + 4));
                    writer.Write(new byte[2]);

                    foreach (var exceptionClause in exceptions)
                    {
                        WriteSmallException(dynamicIL, writer, exceptionClause);
                    }
                }
                else
                {
                    // 0x41 marks a fat-format exception section; the size is 24 bytes per clause
                    // plus the 4-byte header, written as three little-endian bytes.
                    writer.Write((byte)0x41);

                    int size = exceptions.Length * 24 + 4;

                    writer.Write((byte)(size & 0xFF));
                    writer.Write((byte)((size >> 8) & 0xFF));
                    writer.Write((byte)((size >> 16) & 0xFF));

                    foreach (var exceptionClause in exceptions)
                    {
                        WriteException(dynamicIL, writer, exceptionClause);
                    }
                }
            }

            return ms.ToArray();
        }
    }

    /// <summary>
    /// A small clause is 12 bytes: 2+2+1+2+1 bytes taken from the ParseState fields in this order,
    /// then the 4-byte token. WriteException uses the same order with every field widened to 4
    /// bytes, 24 in total.
    /// </summary>
    private static void WriteSmallException(DynamicILInfo dynamicIL, BinaryWriter writer, ParseState exceptionClause)
    {
        writer.Write((ushort)exceptionClause.Element);
        writer.Write((ushort)exceptionClause.Position);
        writer.Write((byte)exceptionClause.Length);
        writer.Write((ushort)exceptionClause.Depth);
        writer.Write((byte)exceptionClause.Index);
        writer.Write(GetTokenFor(dynamicIL, exceptionClause));
    }

    private static void WriteException(DynamicILInfo dynamicIL, BinaryWriter writer, ParseState exceptionClause)
    {
        writer.Write((uint)exceptionClause.Element);
        writer.Write((uint)exceptionClause.Position);
        writer.Write((uint)exceptionClause.Length);
        writer.Write((uint)exceptionClause.Depth);
        writer.Write((uint)exceptionClause.Index);
        writer.Write(GetTokenFor(dynamicIL, exceptionClause));
    }

    /// <summary>
    /// Fills a clause's final 4-byte slot: the default kind gets the dynamicIL token of the
    /// resolved Reference type, Usage1 gets the Flags value, and any other kind gets zero.
    /// </summary>
    private static uint GetTokenFor(DynamicILInfo dynamicIL, ParseState exceptionClause)
    {
        var kind = exceptionClause.Element;
        if (kind == default(ResourceUsage))
        {
            return (uint)dynamicIL.GetTokenFor(TypeResolver.ResolveType(exceptionClause.Reference).TypeHandle);
        }
        else if (kind == ResourceUsage.Usage1)
        {
            return (uint)exceptionClause.Flags;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Without an owner, the method is hosted in m_module with visibility checks skipped; with an
    /// owner, it is a public static method tied to ownerType with visibility checks kept.
    /// </summary>
    private DynamicMethod GetDynamicMethod(string name, Type returnType, Type[] parameterTypes, Type ownerType)
    {
        if (ownerType == null)
            return new DynamicMethod(name, returnType, parameterTypes, m_module, true);

        MethodAttributes methAttrs = MethodAttributes.Public | MethodAttributes.Static;
        return new DynamicMethod(name, methAttrs, CallingConventions.Standard, returnType, parameterTypes, ownerType, false);
    }
}
