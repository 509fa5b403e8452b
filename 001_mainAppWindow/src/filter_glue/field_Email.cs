using System;
using System.Linq;
using helpers_extensions;

namespace mainAppWindow
{
    class field_Radio : ItemField
    {
        public field_Radio() { }

        public override string Display(int index)
        {
            return BlueBox.B(74960);
        }

        public override string getAdditionalItem()
        {
            return BlueBox.B(6073);
        }

        public override string addInputCell(bool forEdit)
        {
            string html = BlueBox.B(72146);
            if (theItem.radioListType)
            {
                if (!string.IsNullOrEmpty(theItem.radioList))
                {
                    string[] options = theItem.radioList.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    if (forEdit)
                    {
                        foreach (string option in options)
                        {
                            string label = option.Replace(BlueBox.B(75043), "");
                            string value = label;
                            if (label.Contains(BlueBox.B(42432)))
                            {
                                value = label.getStrBetweenTags(BlueBox.B(42432), BlueBox.B(1963), false);
                                label = label.Replace(BlueBox.B(42432) + value + BlueBox.B(1963), "");
                            }
                            html += BlueBox.B(75066) + theItem.Name + BlueBox.B(75093) + value.Trim() + BlueBox.B(75138);
                            html += BlueBox.B(75145) + value + BlueBox.B(75154) + theItem.Name + BlueBox.B(75181);
                            html += BlueBox.B(75256) + label.Trim() + BlueBox.B(41832);
                        }
                    }
                    else
                    {
                        bool checkFirst = theItem.required && !theItem.radioList.Contains(BlueBox.B(75043));
                        foreach (string option in options)
                        {
                            string checkedAttr = "";
                            string label = option;
                            if (option.Contains(BlueBox.B(75043)) || checkFirst)
                            {
                                checkFirst = false;
                                checkedAttr = BlueBox.B(75297);
                                label = option.Replace(BlueBox.B(75043), "");
                            }
                            string value = label;
                            if (label.Contains(BlueBox.B(42432)))
                            {
                                value = label.getStrBetweenTags(BlueBox.B(42432), BlueBox.B(1963), false);
                                label = label.Replace(BlueBox.B(42432) + value + BlueBox.B(1963), "");
                            }
                            html += BlueBox.B(75066) + theItem.Name + BlueBox.B(75093) + value.Trim() + BlueBox.B(14484) + checkedAttr + BlueBox.B(56296) + label.Trim() + BlueBox.B(41832);
                        }
                    }
                }
                else
                {
                    dbTable source = theItem.Parent.theProject.importedTables.Find(t => t.GUID == theItem.Parent.sourceGUID);
                    html += BlueBox.B(75332) + source.Name + BlueBox.B(72632) + theItem.Name + BlueBox.B(72671);
                }
            }
            else if (theItem.radioSelectedTable != BlueBox.B(9807) && !string.IsNullOrEmpty(theItem.radioSelectedColumn))
            {
                if (theItem.radioDisplayColumn == BlueBox.B(9836))
                {
                    theItem.radioDisplayColumn = theItem.radioSelectedColumn;
                }
                html += BlueBox.B(29872);
                html += BlueBox.B(72682);
                html += theItem.radioSelectedColumn;
                if (theItem.radioSelectedColumn != theItem.radioDisplayColumn)
                {
                    html += BlueBox.B(5791) + theItem.radioDisplayColumn;
                }
                html += BlueBox.B(54042) + theItem.radioSelectedTable;
                if (theItem.radioIsUnique)
                {
                    html += BlueBox.B(72717) + theItem.radioSelectedColumn;
                }
                if (!string.IsNullOrEmpty(theItem.radioWhereClause))
                {
                    html += BlueBox.B(41876) + theItem.radioWhereClause;
                }
                if (theItem.radioOrderbyColumn != BlueBox.B(9836))
                {
                    html += BlueBox.B(72738) + theItem.radioOrderbyColumn;
                    string direction = BlueBox.B(41175);
                    if (theItem.radioDescending)
                    {
                        direction = BlueBox.B(41186);
                    }
                    html += direction;
                }
                html += BlueBox.B(72759);

                if (forEdit)
                {
                    html += BlueBox.B(75431) + theItem.Name + BlueBox.B(75548) + theItem.radioSelectedColumn + BlueBox.B(73087);
                    html += BlueBox.B(73098) + theItem.radioSelectedColumn + BlueBox.B(73119) + theItem.VarName + BlueBox.B(75181);
                    html += BlueBox.B(75609) + theItem.radioDisplayColumn + BlueBox.B(75664);
                }
                else
                {
                    if (theItem.required)
                    {
                        html += BlueBox.B(75727);
                    }
                    html += BlueBox.B(75431) + theItem.Name + BlueBox.B(75548) + theItem.radioSelectedColumn + BlueBox.B(75790);
                    if (theItem.required)
                    {
                        html += BlueBox.B(75799);
                    }
                    html += BlueBox.B(75824) + theItem.radioDisplayColumn + BlueBox.B(75847);
                    html += BlueBox.B(75898);
                }
            }
            else
            {
                dbTable source = theItem.Parent.theProject.importedTables.Find(t => t.GUID == theItem.Parent.sourceGUID);
                html += BlueBox.B(75941) + source.Name + BlueBox.B(72632) + theItem.Name + BlueBox.B(72671);
            }

            return html + BlueBox.B(37845);
        }

        public override string getPostVar()
        {
            string str = BlueBox.B(6413) + theItem.Name + BlueBox.B(6491) + theItem.Name + BlueBox.B(6558);
            return str;
        }
    }
}
