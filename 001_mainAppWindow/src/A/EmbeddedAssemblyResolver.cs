/*
 * Unpacks an embedded list of assemblies and resources, then serves them to the runtime on demand.
 * Initialize restores the list by complementing each character, splits it into name/resource
 * pairs, and treats each pair in one of two ways. It writes some resources to disk beside the
 * executing assembly. It records the rest in assemblyResources. It then hooks ResolveAssembly into
 * AppDomain.AssemblyResolve, which loads a recorded resource the first time a matching name is
 * requested. ResolveAssembly caches each loaded assembly in loadedAssemblies, under a lock shared
 * by every resolve.
 */
using DBClassLibrary;
using System;
using System.IO;
using System.Reflection;
using System.Collections;

namespace A
{
	internal class EmbeddedAssemblyResolver
	{
        #region Constructor

        public EmbeddedAssemblyResolver()
        {
        }

        #endregion

        #region Misc Methods

        /// <summary>
        /// Initialize has to run before the first load it is meant to serve. The handler is
        /// attached only after every pair has been processed, so it always sees a complete map.
        /// Each call attaches one more handler.
        /// </summary>
        static internal void Initialize()
        {
			
            string resourceData = "ﾛﾝﾼﾓﾞﾌﾌﾳﾖﾝﾍﾞﾍﾆￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￏ\uFFD1ￏ\uFFD1ￏￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂﾑﾊﾓﾓￜￜﾔﾔﾖￊﾗﾒﾪﾚￌﾋ\uFFD0ﾅﾵﾶﾆﾱﾳﾓﾶﾨￆﾘￂￂￜￜﾙﾋﾏﾓﾖﾝￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￏ\uFFD1ￎ\uFFD1ￌￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂﾑﾊﾓﾓￜￜￍﾱﾎﾳﾅﾌﾶﾧﾚﾘﾜﾞﾩￇﾦﾹﾽ\uFFC8ﾯﾻﾪﾾￂￂￜￜﾗﾚﾓﾏﾚﾍﾌ\uFFA0ﾚﾇﾋﾚﾑﾌﾖﾐﾑﾌￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￏ\uFFD1ￏ\uFFD1ￏￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂﾑﾊﾓﾓￜￜﾼﾳﾩﾒﾞﾙﾪﾦﾏﾶﾚﾚﾯﾬﾈ\uFFC9ﾇﾏﾫￏﾜﾘￂￂￜￜﾲﾆﾬﾎﾓ\uFFD1ﾻﾞﾋﾞￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂ\uFFC9\uFFD1ￎ\uFFD1ￌ\uFFD1ￏￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂﾜￊ\uFFC9ￇ\uFFC8ﾙﾜￇￇￆ\uFFC9ￆﾜￋￋﾛￜￜￎ\uFFC9ﾧￋﾋﾗﾘￍﾦﾦﾹﾵﾹﾷﾽﾈﾭﾪﾽ\uFFD0ﾚﾮￂￂￜￜﾛﾝﾼﾓﾞﾌﾌﾳﾖﾝﾍﾞﾍﾆￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￏ\uFFD1ￏ\uFFD1ￏￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂﾑﾊﾓﾓￜￜﾔﾔﾖￊﾗﾒﾪﾚￌﾋ\uFFD0ﾅﾵﾶﾆﾱﾳﾓﾶﾨￆﾘￂￂￜￜﾙﾋﾏﾓﾖﾝￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￏ\uFFD1ￎ\uFFD1ￌￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂﾑﾊﾓﾓￜￜￍﾱﾎﾳﾅﾌﾶﾧﾚﾘﾜﾞﾩￇﾦﾹﾽ\uFFC8ﾯﾻﾪﾾￂￂￜￜﾗﾚﾓﾏﾚﾍﾌ\uFFA0ﾚﾇﾋﾚﾑﾌﾖﾐﾑﾌￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￏ\uFFD1ￏ\uFFD1ￏￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂﾑﾊﾓﾓￜￜﾼﾳﾩﾒﾞﾙﾪﾦﾏﾶﾚﾚﾯﾬﾈ\uFFC9ﾇﾏﾫￏﾜﾘￂￂￜￜ";
            char[] resourceDataChars = resourceData.ToCharArray();
            for(int i = 0; i < resourceDataChars.Length; i++)
            {
                // Bitwise complement is its own inverse, so applying it once to the stored literal
                // restores the text and applying it again would give the literal back.
                resourceDataChars[i] = (char)(~resourceDataChars[i]);
            }
            resourceData = new string(resourceDataChars);
            // Entries come in pairs: the even index holds a file or assembly key and the next odd
            // index holds a manifest resource name. Empty pieces between adjacent separators are
            // dropped, so they cannot shift the pairing.
            string[] resources = resourceData.Split(new string[] {StringTable.Get(105786)}, StringSplitOptions.RemoveEmptyEntries);
            if (resources != null)
            {
                for(int j = 0; j < resources.Length; j+=2)
                {
                    // Pairs whose resource name starts with this prefix are extracted to files
                    // now. Every other pair is only recorded, so ResolveAssembly can load it
                    // lazily.
                    if(resources[j+1].StartsWith(StringTable.Get(105791)))
                    {
                        try
                        {
                            Assembly assembly = Assembly.GetExecutingAssembly();
                            string filePath = Path.Combine(Path.GetDirectoryName(assembly.Location), resources[j]);
                            // An existing file is never overwritten, so a copy already on disk
                            // takes precedence over the embedded one.
                            if (!File.Exists(filePath))
                            {
                                foreach (string manifestName in assembly.GetManifestResourceNames())
                                {
                                    if (manifestName == resources[j+1])
                                    {
                                        using (Stream stream = assembly.GetManifestResourceStream(manifestName))
                                        {
                                            byte[] buffer = StreamHelper.ReadAll(stream);

                                            using (FileStream output = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                                            {
                                                output.Write(buffer, 0, buffer.Length);
                                            }
                                        }
                                    }
                                }
                                    
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure on one pair is logged with that pair's file name, and the
                            // loop continues with the next pair.
                            mainAppWindow.logger.logError(resources[j] + ": " + ex.Message);
                        }
                    }
                    else
                    {
                        // A repeated key replaces the resource name stored for it earlier.
                        assemblyResources[resources[j]] = resources[j+1];
                    }
                }
                
            }

			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);
        }

		/// <summary>
		/// Returns null whenever it cannot supply the assembly, which leaves the runtime to report
		/// the load failure. The lock serializes concurrent resolves, so each key is loaded at most
		/// once and then served from the cache.
		/// </summary>
		static private Assembly ResolveAssembly(Object sender, ResolveEventArgs args) {
			lock (loadedAssemblies) {
				Assembly assembly = null;
				String assemblyName = args.Name;
				string resourceName = string.Empty;

				foreach(String key in assemblyResources.Keys) {
					// The test is a prefix match, and the first matching key in Hashtable
					// enumeration order wins, so the requested name only has to be the start of a
					// stored key.
					if(key.StartsWith(assemblyName)) {
						assembly = loadedAssemblies[key] as Assembly;
						if(assembly != null) {
							return assembly;
						}
						else {
							resourceName = assemblyResources[key] as string;
							assemblyName = key;    // the assembly is kept under the key it is looked up by
							break;
						}
					}
				}
				// Reached with an empty name when no key matched, or when the matched key maps to
				// an empty resource name.
				if(resourceName.Length == 0) {
					return null;
				}

				Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();

				foreach (string manifestName in executingAssembly.GetManifestResourceNames())
				{
					if (manifestName == resourceName)
					{
						byte[] buffer;
						using (Stream stream = executingAssembly.GetManifestResourceStream(manifestName)) {
							buffer = StreamHelper.ReadAll(stream);
						}

                        byte[] symbolBuffer = null;
                        try
                        {
                            // Symbols are optional. They sit under the resource name plus a
                            // suffix, and any error while reading them is swallowed so that it
                            // never blocks loading the assembly.
                            String symbolResourceName = resourceName + StringTable.Get(34443);
                            foreach (string symbolManifestName in executingAssembly.GetManifestResourceNames())
                            {
                                if (symbolManifestName == symbolResourceName)
                                {
                                    using (Stream symbolStream = executingAssembly.GetManifestResourceStream(symbolManifestName))
                                    {
                                        symbolBuffer = StreamHelper.ReadAll(symbolStream);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

						if(symbolBuffer == null) {
							assembly = System.Reflection.Assembly.Load(buffer);
						}
						else {
                            try
                            {
                                assembly = System.Reflection.Assembly.Load(buffer, symbolBuffer);
                            }
                            catch (Exception)
                            {
                                // If loading the image together with its symbols throws, the bare
                                // image is loaded instead.
                                assembly = System.Reflection.Assembly.Load(buffer);
                            }
						}
						loadedAssemblies[assemblyName] = assembly;
						return assembly;
					}
				}
				// Reached when the mapped resource name equals no manifest resource name.
				return null;
			}
		}

		readonly private static Hashtable loadedAssemblies = new Hashtable();
		readonly private static Hashtable assemblyResources = new Hashtable();
        #endregion
    }
}
