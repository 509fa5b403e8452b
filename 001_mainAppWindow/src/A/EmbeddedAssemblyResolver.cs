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

        static internal void Initialize()
        {
			
            string resourceData = "ﾛﾝﾼﾓﾞﾌﾌﾳﾖﾝﾍﾞﾍﾆￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￏ\uFFD1ￏ\uFFD1ￏￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂﾑﾊﾓﾓￜￜﾔﾔﾖￊﾗﾒﾪﾚￌﾋ\uFFD0ﾅﾵﾶﾆﾱﾳﾓﾶﾨￆﾘￂￂￜￜﾙﾋﾏﾓﾖﾝￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￏ\uFFD1ￎ\uFFD1ￌￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂﾑﾊﾓﾓￜￜￍﾱﾎﾳﾅﾌﾶﾧﾚﾘﾜﾞﾩￇﾦﾹﾽ\uFFC8ﾯﾻﾪﾾￂￂￜￜﾗﾚﾓﾏﾚﾍﾌ\uFFA0ﾚﾇﾋﾚﾑﾌﾖﾐﾑﾌￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￏ\uFFD1ￏ\uFFD1ￏￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂﾑﾊﾓﾓￜￜﾼﾳﾩﾒﾞﾙﾪﾦﾏﾶﾚﾚﾯﾬﾈ\uFFC9ﾇﾏﾫￏﾜﾘￂￂￜￜﾲﾆﾬﾎﾓ\uFFD1ﾻﾞﾋﾞￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂ\uFFC9\uFFD1ￎ\uFFD1ￌ\uFFD1ￏￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂﾜￊ\uFFC9ￇ\uFFC8ﾙﾜￇￇￆ\uFFC9ￆﾜￋￋﾛￜￜￎ\uFFC9ﾧￋﾋﾗﾘￍﾦﾦﾹﾵﾹﾷﾽﾈﾭﾪﾽ\uFFD0ﾚﾮￂￂￜￜﾛﾝﾼﾓﾞﾌﾌﾳﾖﾝﾍﾞﾍﾆￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￏ\uFFD1ￏ\uFFD1ￏￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂﾑﾊﾓﾓￜￜﾔﾔﾖￊﾗﾒﾪﾚￌﾋ\uFFD0ﾅﾵﾶﾆﾱﾳﾓﾶﾨￆﾘￂￂￜￜﾙﾋﾏﾓﾖﾝￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￏ\uFFD1ￎ\uFFD1ￌￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂﾑﾊﾓﾓￜￜￍﾱﾎﾳﾅﾌﾶﾧﾚﾘﾜﾞﾩￇﾦﾹﾽ\uFFC8ﾯﾻﾪﾾￂￂￜￜﾗﾚﾓﾏﾚﾍﾌ\uFFA0ﾚﾇﾋﾚﾑﾌﾖﾐﾑﾌￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￏ\uFFD1ￏ\uFFD1ￏￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂﾑﾊﾓﾓￜￜﾼﾳﾩﾒﾞﾙﾪﾦﾏﾶﾚﾚﾯﾬﾈ\uFFC9ﾇﾏﾫￏﾜﾘￂￂￜￜ";
            char[] resourceDataChars = resourceData.ToCharArray();
            for(int i = 0; i < resourceDataChars.Length; i++)
            {
                resourceDataChars[i] = (char)(~resourceDataChars[i]);
            }
            resourceData = new string(resourceDataChars);
            string[] resources = resourceData.Split(new string[] {StringTable.Get(105786)}, StringSplitOptions.RemoveEmptyEntries);
            string[] myResources = resources;
            if (myResources != null)
            {
                for(int j = 0; j < myResources.Length; j+=2)
                {
                    if(myResources[j+1].StartsWith(StringTable.Get(105791)))
                    {
                        try
                        {
                            Assembly ab = Assembly.GetExecutingAssembly();
                            string fileMid = Path.Combine(Path.GetDirectoryName(ab.Location), myResources[j]);
                            if (!File.Exists(fileMid))
                            {
                                foreach (string strName in ab.GetManifestResourceNames())
                                {
                                    if (strName == myResources[j+1])
                                    {
                                        using (Stream myStream = ab.GetManifestResourceStream(strName))
                                        {
                                            byte[] buffer = StreamHelper.ReadAll(myStream);

                                            using (FileStream fsOut = new FileStream(fileMid, FileMode.Create, FileAccess.Write))
                                            {
                                                fsOut.Write(buffer, 0, buffer.Length);
                                            }
                                        }
                                    }
                                }
                                    
                            }
                        }
                        catch (Exception ex)
                        {
                            mainAppWindow.logger.logError(myResources[j] + ": " + ex.Message);
                        }
                    }
                    else
                    {
                        Secure00[myResources[j]] = myResources[j+1];
                    }
                }
                
            }

			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(SecureEventHandler);
        }

		static private Assembly SecureEventHandler(Object sender, ResolveEventArgs args) {
			lock (Secure01) {
				Assembly assObj = null;
				String AssName = args.Name;
				string strAssName = string.Empty;

				foreach(String strKey in Secure00.Keys) {
					if(strKey.StartsWith(AssName)) {
						assObj = Secure01[strKey] as Assembly;
						if(assObj != null) {
							return assObj;
						}
						else {
							strAssName = Secure00[strKey] as string;
							AssName = strKey;    // the assembly is kept under the key it is looked up by
							break;
						}
					}
				}
				if(strAssName.Length == 0) {
					return null;
				}

				Assembly a = System.Reflection.Assembly.GetExecutingAssembly();

				foreach (string strName in a.GetManifestResourceNames())
				{
					if (strName == strAssName)
					{
						byte[] buffer;
						using (Stream myStream = a.GetManifestResourceStream(strName)) {
							buffer = StreamHelper.ReadAll(myStream);
						}

                        byte[] buffer2 = null;
                        try
                        {
                            String secName = strAssName + StringTable.Get(34443);
                            foreach (string strName2 in a.GetManifestResourceNames())
                            {
                                if (strName2 == secName)
                                {
                                    using (Stream myStream2 = a.GetManifestResourceStream(strName2))
                                    {
                                        buffer2 = StreamHelper.ReadAll(myStream2);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

						if(buffer2 == null) {
							assObj = System.Reflection.Assembly.Load(buffer);
						}
						else {
                            try
                            {
                                assObj = System.Reflection.Assembly.Load(buffer, buffer2);
                            }
                            catch (Exception)
                            {
                                assObj = System.Reflection.Assembly.Load(buffer);
                            }
						}
						Secure01[AssName] = assObj;
						return assObj;
					}
				}
				return null;
			}
		}

		readonly private static Hashtable Secure01 = new Hashtable();
		readonly private static Hashtable Secure00 = new Hashtable();
        #endregion
    }
}
