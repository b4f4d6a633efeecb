/*
 * Loads every embedded shader resource in the assembly once, when the singleton is created.
 * Resources ending in .FXOBJ (any case) become compiled ShaderBytecode; resources ending in .FX
 * are kept as raw bytes. Both are stored in dictionaries keyed by a name suffix. Lookups index the
 * dictionaries directly, so an unknown key throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

using SharpDX.D3DCompiler;

using SciChart.Drawing.DirectX.Engine2D.Effects;

namespace SciChart.Drawing.DirectX
{
    internal class ProxyGenerators : IShaderManager
    {
        private readonly IDictionary<string, ShaderBytecode> Bytecodes = new Dictionary<string, ShaderBytecode>();
        private readonly IDictionary<string, byte[]> ShaderSources = new Dictionary<string, byte[]>();

        private ProxyGenerators()
        {
            LoadBytecodes();
            LoadShaderSources();
        }
        /// <summary>
        /// Construction runs during static initialisation, so a failing resource load or a
        /// duplicate key surfaces as a type initialisation error on first use.
        /// </summary>
        private static readonly IShaderManager _instance = new ProxyGenerators();
        internal static IShaderManager ShaderProvider
        {
            get
            {
                return _instance;
            }
        }
        private void LoadBytecodes()
        {
            var assembly = typeof(ProxyGenerators).Assembly;
            var codeResources = assembly.GetManifestResourceNames().Where(s => s.ToUpper(CultureInfo.InvariantCulture).EndsWith(".FXOBJ"));
            foreach (var resourceName in codeResources)
            {
                string name = resourceName;
                // Dropping the 6-character extension and taking the last dot gives the key. For
                // example, "Root.Shaders.Line.fxobj" yields "Line.fxobj", because the key is cut
                // from the full name and keeps its extension.
                string strippedName = name.Substring(0, name.Length - 6);

                int pos = strippedName.LastIndexOf(".", StringComparison.InvariantCulture);
                string key = name.Substring(pos + 1, name.Length - pos - 1);
                using (var stream = assembly.GetManifestResourceStream(resourceName))
                {
                    var byteCode = ShaderBytecode.FromStream(stream);
                    // Add throws on a duplicate key, so two resources whose names end in the same
                    // segment cannot both load.
                    Bytecodes.Add(key, byteCode);
                }
            }
        }

        private void LoadShaderSources()
        {
            var assembly = typeof(ProxyGenerators).Assembly;
            var codeResources = assembly.GetManifestResourceNames().Where(s => s.ToUpper(CultureInfo.InvariantCulture).EndsWith(".FX"));
            foreach (var resourceName in codeResources)
            {
                string name = resourceName;
                // The key comes from the dot found in the name after its last six characters are
                // dropped, and is cut from the full name, as in LoadBytecodes.
                string strippedName = name.Substring(0, name.Length - 6);

                int pos = strippedName.LastIndexOf(".", StringComparison.InvariantCulture);
                string key = name.Substring(pos + 1, name.Length - pos - 1);
                using (var stream = assembly.GetManifestResourceStream(resourceName))
                {
                    var byteCode = new byte[stream.Length];
                    stream.Read(byteCode, 0, (int)stream.Length);
                    ShaderSources.Add(key, byteCode);
                }
            }
        }

        public ShaderBytecode GetByteCode(string key)
        {
            return Bytecodes[key];
        }

        public byte[] GetShaderCode(string key)
        {
            return ShaderSources[key];
        }
    }
}
