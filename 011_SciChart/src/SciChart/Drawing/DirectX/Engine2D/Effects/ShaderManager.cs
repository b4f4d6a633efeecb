/*
 * Loads each embedded resource whose name ends in FXC or CSO once, when the static instance is
 * first built. FXC resources are stored as compiled ShaderBytecode and CSO resources as raw byte
 * arrays, each in its own dictionary. Callers then fetch them by key through GetByteCode and
 * GetShaderCode. The two stores are separate, so a key found in one says nothing about the other.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SharpDX.D3DCompiler;

namespace SciChart.Drawing.DirectX.Engine2D.Effects
{
    internal class ShaderManager : IShaderManager
    {
        private readonly IDictionary<string, ShaderBytecode> bytecodes = new Dictionary<string, ShaderBytecode>();

        private readonly IDictionary<string, byte[]> rawShaders = new Dictionary<string, byte[]>();

        private ShaderManager()
        {
            LoadBytecodeShaders();
            LoadRawShaders();
        }

        private void LoadBytecodeShaders()
        {
            // Get the embedded effects
            Assembly executingAssembly = GetType().Assembly;
            string[] resourceNames = executingAssembly.GetManifestResourceNames();
            // The name is upper-cased with the invariant culture before the suffix test, so fxc,
            // FXC and Fxc all match.
            foreach (string resourceName in
                resourceNames.Where(name => name.ToUpper(System.Globalization.CultureInfo.InvariantCulture).EndsWith(@"FXC")))
            {
                // The key is the last dot-separated segment before the extension, plus the
                // extension itself. For Root.Shaders.Line.fxc (21 characters), the dot search runs
                // in Root.Shaders.Li and finds the dot at index 12, so the key is the 8 characters
                // from index 13: Line.fxc.
                int fileNameStartIndex = resourceName.Substring(0, resourceName.Length-6).LastIndexOf(".",
                    System.StringComparison.InvariantCulture);
                string key = resourceName.Substring(fileNameStartIndex + 1, resourceName.Length - fileNameStartIndex - 1);
                using (Stream stream = executingAssembly.GetManifestResourceStream(resourceName))
                {
                    ShaderBytecode shader = ShaderBytecode.FromStream(stream);
                    // Dictionary.Add throws on a repeated key, so two resources that produce the
                    // same key make construction fail.
                    bytecodes.Add(key, shader);
                }
            }
        }

        private void LoadRawShaders()
        {
            // Get the embedded effects
            Assembly executingAssembly = GetType().Assembly;
            string[] resourceNames = executingAssembly.GetManifestResourceNames();
            foreach (string resourceName in
                resourceNames.Where(name => name.ToUpper(System.Globalization.CultureInfo.InvariantCulture).EndsWith(@"CSO")))
            {
                int fileNameStartIndex = resourceName.Substring(0, resourceName.Length-6).LastIndexOf(".",
                    System.StringComparison.InvariantCulture);
                string key = resourceName.Substring(fileNameStartIndex + 1, resourceName.Length - fileNameStartIndex - 1);

                // Get the effect from the stream
                using (Stream stream = executingAssembly.GetManifestResourceStream(resourceName))
                {
                    byte[] shader = new byte[stream.Length];
                    stream.Read(shader, 0, (int) stream.Length);

                    rawShaders.Add(key, shader);
                }
            }
        }
        
        /// <summary>
        /// Shader Manager instance
        /// </summary>
        private static readonly IShaderManager instance = new ShaderManager();

        /// <summary>
        /// The instance is created in a static initializer, so any loading failure surfaces as a
        /// TypeInitializationException on first access.
        /// </summary>
        internal static IShaderManager Instance => instance;

        /// <summary>
        /// Retrieves the effect with the specified name 
        /// </summary>
        /// <param name="key">The effect name</param>
        /// <returns>The effect</returns>
        public ShaderBytecode GetByteCode(string key)
        {
            // An unknown key throws KeyNotFoundException rather than returning null.
            return bytecodes[key];
        }

        public byte[] GetShaderCode(string key)
        {
            return rawShaders[key];
        }
    }
}
