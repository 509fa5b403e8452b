using DBClassLibrary;
using System.Collections.Generic;
namespace mainAppWindow
{
    /*This class hold all the contents to be inserted in the html template*/
    public static class sitePage
    {
        /*values inserted inside template file*/
        public static string pagename;
        public static string formName;

        public static string core;
        public static string HTML;
        public static string CSS;
        public static string customJS;
        public static string additionalHTML;
        public static string additionalHEAD;
        public static string pluginPHPfunctions;
        public static string pluginPHPActions;

        public static string pluginCSS;
        public static string functionsJS;
        public static string onLoadCustomJS;
        public static string overlayCustomJS;
        public static string overlaySize;
        public static string validatorJS;

        /// <summary>
        /// to strip pagination CSS out of holder
        /// </summary>
        public static string pagerCSS;

        public static string ajaxPHPFileName;
        public static string ajaxPHP;
        public static string phpCoreVariables;
        public static string remapped_phpCoreVariables;

        public static string cascadeFilter;
        public static string filterInputs;

        public static string multipleOptions;

        public static bool usingRTE;
        public static string rteMaxlenght;
        public static string rteRemove;

        public static bool usingTextAreaMaxlength;
        public static string textAreaMaxlength;

        public static string boxAdditionalOptions;
        public static string detailHTML;
        
        //detail page
        public static string tempDetailHTML;
        
        public static List<A.qsBox> childList = new List<A.qsBox>();
        public static bool gettingChildDetail = false;

        //export page
        public static string export_csv;
        public static string export_xml;

        //Is using Edit Box Template
        public static bool editBoxTemplate;

        //More details (inline)
        public static string inlineDetails;

        //Reset page template
        /*To be used when building a new page*/
        public static void resetSitePage()
        {
            pagename = "";
            formName = "";
            core = "";
            HTML = "";

            CSS = "";
            customJS = "";
            
            additionalHTML = "";
            additionalHEAD = "";

            pluginPHPfunctions = "";
            pluginPHPActions = "";

            pluginCSS = "";
            functionsJS = "";

            onLoadCustomJS = "";
            overlayCustomJS = "";
            overlaySize = "";

            validatorJS = "";
            pagerCSS = "";

            ajaxPHPFileName = "";
            ajaxPHP = "";

            phpCoreVariables = "";
            remapped_phpCoreVariables = "";

            cascadeFilter = "";
            filterInputs = "";
            multipleOptions = "";

            usingRTE = false;
            rteMaxlenght = "";
            rteRemove = "";

            usingTextAreaMaxlength = false;
            textAreaMaxlength = "";

            boxAdditionalOptions = "";

            tempDetailHTML = "";
            detailHTML = "";

            export_csv = "";
            export_xml = "";

            inlineDetails = "";
            gettingChildDetail = false;

            childList.Clear();
        }

        /// <summary>
        /// Parses expressions from core_filter_constraint of detail page and translates to php
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public static string parseExpression(string exp, string phpVar)
        {
            string parsed = "";

            char[] expChars = exp.ToCharArray();
            bool openParseVar = false;
            bool openParseExp = false;

            string temporaryFunction = "";
            string temporaryTransformer = "";

            foreach (char c in expChars)
            {
                bool close = false;
                bool closeTrans = false;

                switch (c)
                {
                    case '[':
                        {
                            openParseVar = true;
                            break;
                        }
                    case ']':
                        {
                            close = true;
                            break;
                        }
                    case '{':
                        {
                            openParseExp = true;
                            break;
                        }
                    case '}':
                        {
                            closeTrans = true;
                            break;
                        }
                    case '\\':
                        {
                            break;
                        }
                    case '|':
                        {
                            break;
                        }
                    default:
                        {
                            
                            break;
                        }
                }

                if (openParseVar)
                {
                    temporaryFunction += c;
                    
                    if (close)
                    {
                        if (openParseExp)
                        {
                            temporaryTransformer = temporaryTransformer + StringTable.Get(19954) + phpVar + "['" + temporaryFunction.Substring(1, temporaryFunction.Length - 2) + StringTable.Get(19959);
                        }
                        else
                        {
                            parsed += StringTable.Get(19954) + phpVar + "['" + temporaryFunction.Substring(1, temporaryFunction.Length - 2) + StringTable.Get(19959);
                        }
                        
                        
                        openParseVar = false;
                        temporaryFunction = "";
                    }
                }

                if (openParseExp && !openParseVar)
                {
                    if (!close)
                    {
                        temporaryTransformer += c.ToString();
                    }

                    if (closeTrans)
                    {
                        parsed += temporaryTransformer.Substring(1, temporaryTransformer.Length - 2);

                        openParseExp = false;
                        temporaryTransformer = "";
                    }
                }

                if (!openParseExp && !openParseVar && !close && !closeTrans)
                {
                    parsed += c.ToString();
                }

                close = false;
                closeTrans = false;
                
            }

            return parsed;

        }

        /// <summary>
        /// CSS compressor
        /// </summary>
        /// <param name="css_in"></param>
        /// <returns></returns>
        public static string compressCSS(string css_in)
        {
            string code = System.Text.RegularExpressions.Regex.Replace(css_in, @"\r\n?|\n", "");
            code = System.Text.RegularExpressions.Regex.Replace(code, @"/\*.+?\*/", string.Empty, System.Text.RegularExpressions.RegexOptions.Singleline);
            return code;
        }
    }

}
