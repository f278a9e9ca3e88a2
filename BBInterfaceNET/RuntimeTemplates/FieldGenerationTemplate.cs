namespace BBInterfaceNET.RuntimeTemplates {
    using System.Xml.Linq;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public class FieldGenerationTemplate : FieldGenerationTemplateBase {
        private string _sourceFilePath;
        
        private string _outputPath;
        
        public virtual string TransformText() {
            XElement doc = XElement.Load(this.SourceFilePath);
            
            
            string fileName =  OutputPath;
            string className = Path.GetFileNameWithoutExtension(fileName);
            int idx = fileName.IndexOf("Output");
            string packageName = fileName.Substring(idx + 7);
            string controllerPath = packageName;
            packageName = Path.GetDirectoryName(packageName);
            packageName = packageName.Replace('\\', '.');       
            string controllName = className+"Controller";
            controllerPath = "controller" + controllerPath.Substring(4);
            string tmpCname = Path.GetFileNameWithoutExtension(controllerPath); 
            controllerPath = Path.Combine(Path.GetDirectoryName(controllerPath), tmpCname+"Controller");
            controllerPath = controllerPath.Replace("\\", ".");
            
            this.Write("package ");
            
            #line 17 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(packageName));
            
            #line default
            #line hidden
            this.Write(";\r\n\r\n");
            
            #line 20 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
 WriteImports(doc); 
            
            #line default
            #line hidden
            this.Write("import ");
            
            #line 21 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(controllerPath));
            
            #line default
            #line hidden
            this.Write(";\r\n//the class definition\r\npublic class ");
            
            #line 23 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(className));
            
            #line default
            #line hidden
            this.Write(" extends MainScreen{\r\n\r\n\t//Constructors\r\n\tpublic ");
            
            #line 26 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(className));
            
            #line default
            #line hidden
            this.Write("(");
            
            #line 26 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(controllName));
            
            #line default
            #line hidden
            this.Write(" controller){\r\n\t\tsuper(");
            
            #line 27 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(GetRootStyles(doc)));
            
            #line default
            #line hidden
            this.Write(");\r\n\t\tthis.controller=controller;\r\n\t\tinitComponents();\r\n\t}\r\n\tpublic ");
            
            #line 31 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(className));
            
            #line default
            #line hidden
            this.Write("(");
            
            #line 31 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(controllName));
            
            #line default
            #line hidden
            this.Write(" controller, long style){\r\n\t\tsuper(style);\r\n\t\tthis.controller=controller;\r\n\t\tin" +
                    "itComponents();\r\n\t}\r\n\t//Field initialization\r\n\tprivate void initComponents(" +
                    "){\r\n\t");
            
            #line 37 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.PushIndent("\t");
            
            #line default
            #line hidden
            
            #line 37 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.PushIndent("\t");
            
            #line default
            #line hidden
            
            #line 38 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.Write("\t");
            
            #line 38 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"

    WriteScreenInitialization(doc);

            
            #line default
            #line hidden
            
            #line 40 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.PopIndent();
            
            #line default
            #line hidden
            
            #line 40 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.PopIndent();
            
            #line default
            #line hidden
            this.Write("\t}\r\n\t//Fields\r\n");
            
            #line 43 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.PushIndent("\t");
            
            #line default
            #line hidden
            
            #line 43 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.WriteFields(doc);

            
            #line default
            #line hidden
            
            #line 44 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.PopIndent();
            
            #line default
            #line hidden
            this.Write("\tprivate ");
            
            #line 45 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(controllName));
            
            #line default
            #line hidden
            this.Write(" controller;\r\n}");
            return this.GenerationEnvironment.ToString();
        }
        
        public string SourceFilePath {
            get {
                return this._sourceFilePath;
            }
            set {
                this._sourceFilePath = value;
            }
        }
        
        public string OutputPath {
            get {
                return this._outputPath;
            }
            set {
                this._outputPath = value;
            }
        }
        
        #line 49 "C:\APIProject\BBInterfaceNET\FieldGenerationTemplate.tt"
 
	string GetCurrentElementName(XElement elem, Dictionary<String, int> typeIndex)
	{		
		string typeName = UpperInitial(elem.Name.LocalName);
		string varName = null;
		var nameAttr = elem.Attributes(@"Name").FirstOrDefault();
		if (nameAttr != null)
			varName = nameAttr.Value;
		else {
			if (!typeIndex.ContainsKey(typeName))
				typeIndex.Add(typeName, 1);
			int tmpIdx = typeIndex[typeName];				
			varName = LowerInitial(typeName + tmpIdx);
			typeIndex[typeName]++;
		}
		return varName;
	}

	void WriteScreenInitialization(XElement doc)
	{		
		Dictionary<string, int> typeIndex = new Dictionary<string,int>();		
		List<XElement> elems = doc.Elements().ToList();
		int cnt = elems.Count;
		for (int i = 0; i < cnt; i++) {			
			XElement elem = elems[i];
			WriteFieldInitialization("this", elem, typeIndex);
		}
	}

	string GetRootStyles(XElement elem)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append(GetBaseClassStyles(elem, false));
		var attr = elem.Attributes(@"VerticalScroll").FirstOrDefault();
		if (attr != null && !(bool)attr) {
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("Manager.NO_VERTICAL_SCROLL");
		}
		var attr1 = elem.Attributes(@"VerticalScrollBar").FirstOrDefault();
		if (attr1 != null && !(bool)attr1) {
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("Manager.NO_VERTICAL_SCROLLBAR");
		}
		var attr2 = elem.Attributes(@"HorizontalScroll").FirstOrDefault();
		if (attr2 != null && (bool)attr2) {
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("Manager.HORIZONTAL_SCROLL");
		}
		var attr3 = elem.Attributes(@"HorizontalScrollBar").FirstOrDefault();
		if (attr3 != null && (bool)attr3) {
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("Manager.HORIZONTAL_SCROLLBAR");
		}
		return sb.ToString();
	}

	void WriteFieldInitialization(string parentName, XElement elem, Dictionary<String, int> typeIndex)
	{				
		string elemName = UpperInitial(elem.Name.LocalName);
		if (elemName == "Font") {
			ConstructFont(parentName, elem);
			return;
		}
		if (elemName == "Background") {
			ConstructBackground(parentName, elem);
			return;
		}				
		if (elemName == "Choice")
			return;
		XElement tmpElem = elem;
		if (elemName == "Banner" || elemName == "Title" || elemName == "Status")
			tmpElem = elem.Elements().FirstOrDefault();

		string varName = GetCurrentElementName(tmpElem, typeIndex);
		ConstructField(tmpElem, varName, UpperInitial(tmpElem.Name.LocalName));
		List<XElement> elems = tmpElem.Elements().ToList();	
		for (int i = 0; i < elems.Count; i++) {				
			XElement childElem = elems[i];
			WriteFieldInitialization(varName, childElem, typeIndex);
		}		
		string addStr = "add";
		if (elemName == "Banner")
			addStr = "setBanner";
		else if (elemName == "Title")
			addStr = "setTitle";
		else if (elemName == "Status")
			addStr = "setStatus";
		WriteLine(string.Format("{0}.{1}({2});\n", parentName, addStr, varName));
	}

	void ConstructFont(string varName, XElement elem)
	{
		string style = "Font.PLAIN";
		int size = 0;
		var attr = elem.Attributes(@"Size").FirstOrDefault();
		if (attr != null) size = (int)attr;
		attr = elem.Attributes(@"Style").FirstOrDefault();
		if (attr!=null)
		{
			if (attr.Value == "Italic") style = "Font.ITALIC";
			else if (attr.Value == "Bold") style = "Font.BOLD";
			else if (attr.Value == "Underlined") style = "Font.UNDERLINED";    
		}
		string str = string.Format("{0}.setFont(Font.getDefault().derive({1}, {2}));", varName, style, size);
		WriteLine(str);
	}

	void ConstructBackground(string varName, XElement elem)
	{
		string result = "";
		var bgChild = elem.Elements().FirstOrDefault();
		if (bgChild.Name.LocalName == "SolidColorBackground")
		{
			var attr = bgChild.Attributes(@"Color").FirstOrDefault();
			string color = "";
			if (attr != null) color = attr.Value.Replace("#", "0x");			
			result = string.Format("BackgroundFactory.createSolidBackground({0})", color);
		}
		else if (bgChild.Name.LocalName == "TransparentColorBackground")
		{
			var attr = bgChild.Attributes(@"Color").FirstOrDefault();
			string color = "";
			if (attr != null) color = attr.Value.Replace("#", "0x");
			var attr1 = bgChild.Attributes(@"Alpha").FirstOrDefault();
			int alpha = 255;
			if (attr1 !=null) alpha = (int)attr1;			
			result = string.Format("BackgroundFactory.createSolidTransparentBackground({0}, {1})", color, alpha);
		}
		else if (bgChild.Name.LocalName == "LinearGradientBackground")
		{
			string startColor = "";
			string endColor = "";
			var attr = bgChild.Attributes(@"Color1").FirstOrDefault();
			if (attr != null)
			{
				startColor = attr.Value.Replace("#", "0x");
			}
			var attr1 = bgChild.Attributes(@"Color2").FirstOrDefault();
			if (attr1 != null)
			{
				endColor = attr1.Value.Replace("#", "0x");
			}
			int orientation = 0;
			var attr2 = bgChild.Attributes(@"Orientation").FirstOrDefault();
			if (attr2 != null && attr2.Value == "Vertical") orientation = 1;
			if (orientation == 0)
				result = string.Format("BackgroundFactory.createLinearGradientBackground({0}, {1}, {1}, {0})", startColor, endColor);
			else
				result = string.Format("BackgroundFactory.createLinearGradientBackground({0}, {0}, {1}, {1})", startColor, endColor);
		}
		else
		{
			string imagePath = "";
			var attr = bgChild.Attributes(@"ImagePath").FirstOrDefault();
			if (attr != null)
				imagePath = Path.GetFileName(attr.Value);
			string repeat = "Background.REPEAT_SCALE_TO_FIT";

			var attr1 = bgChild.Attributes(@"Repeat").FirstOrDefault();
			if (attr1 != null) {
				if (attr1.Value == "None") repeat = "Background.REPEAT_NONE";
				else if (attr1.Value == "Both") repeat = "Background.REPEAT_BOTH";
			}
			string posX = "Background.POSITION_X_LEFT";

			var attr2 = bgChild.Attributes(@"PosX").FirstOrDefault();
			if (attr2 != null) {
				if (attr2.Value == "Center") posX = "Background.POSITION_X_CENTER";
				else if (attr2.Value == "Right") posX = "Background.POSITION_X_RIGHT";
			}
			string posY = "Background.POSITION_Y_TOP";

			var attr3 = bgChild.Attributes(@"PosY").FirstOrDefault();
			if (attr3 != null) {
				if (attr3.Value == "Center") posY = "Background.POSITION_Y_CENTER";
				else if (attr3.Value == "Bottom") posY = "Background.POSITION_Y_BOTTOM";
			}

			string bitmap = string.Format("Bitmap.getBitmapResource(\"{0}\")", imagePath);
			result = string.Format("BackgroundFactory.createBitmapBackground({0}, {1}, {2} ,{3})", bitmap, posX, posY, repeat);
		}
		if (varName == "this")
			varName = "this.getMainManager()";
		WriteLine(string.Format("{0}.setBackground({1});", varName, result));
	}

	void ConstructField(XElement elem, string varName, string typeName)
	{						
		if (elem.Name.LocalName == "ButtonField")
		{
			ConstructButton(elem, varName, typeName);
		}
        else if (elem.Name.LocalName == "LabelField")
        {
            ConstructLabel(elem, varName, typeName);
        }
		else if (elem.Name.LocalName == "BitmapField")
		{
			ConstructBitmap(elem, varName, typeName);
		}
		else if (elem.Name.LocalName == "CheckboxField")
		{
			ConstructCheckbox(elem, varName, typeName);
		}
		else if (elem.Name.LocalName == "NumericChoiceField")
		{
			ConstructNumericChoice(elem, varName, typeName);
		}
		else if (elem.Name.LocalName == "EditField")
		{
			ConstructEditField(elem, varName, typeName);
		}
		else if (elem.Name.LocalName == "RadioButtonField")
		{
			ConstructRadio(elem, varName, typeName);
		}
		else if (elem.Name.LocalName == "VerticalFieldManager" ||
				 elem.Name.LocalName == "HorizontalFieldManager" ||
				 elem.Name.LocalName == "FlowFieldManager")
		{
			ConstructBasicManager(elem, varName, typeName);	
		}		
		else if (elem.Name.LocalName == "SeparatorField")
		{
			ConstructSeparator(elem, varName, typeName);
		}
		else if (elem.Name.LocalName == "GaugeField")
		{
			ConstructGaugeField(elem, varName, typeName);
		}
		else if (elem.Name.LocalName == "ObjectChoiceField")
		{
			ConstructObjectChoiceField(elem, varName, typeName);
		}
		else if (elem.Name.LocalName == "DateField")
		{
			ConstructDateField(elem, varName, typeName);
		}		
		else if (elem.Name.LocalName == "CustomListField")
		{			
			ConstructCustomListField(elem, varName, typeName);
		}		
		var margin = elem.Attributes(@"Margin").FirstOrDefault();
		if (margin != null)
		{
			string[] strs = margin.Value.Split(',');
			var v = false;
			foreach (var s in strs)
				if (s.Trim() != "0")
				{
					v = true;
					break;
				}
			if (v)
				WriteLine("{0}.setMargin({1});", varName, margin.Value);
		}
	}

	void ConstructCustomListField(XElement elem, string varName, string typeName)
	{		
		StringBuilder sb = new StringBuilder();
		sb.Append(GetBaseClassStyles(elem, false));
		var attr = elem.Attributes(@"MultiSelect").FirstOrDefault();
		if (attr!=null && (bool)attr)
		{
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("ListField.MULTI_SELECT");
		}
		var attr1 = elem.Attributes(@"NoAltedUpDown").FirstOrDefault();
		if (attr1 !=null && (bool)attr1)
		{
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("ListField.NO_ALTED_PAGE_UP_DOWN");
		}
		string styles = sb.ToString();

		var attr2 = elem.Attributes(@"GenerateMember").SingleOrDefault();
		if (attr2 == null || ((bool)attr2))
		{
			WriteLine(string.Format("{0} = new {1}({2});", varName, typeName, styles));
		}
		else
		{
			WriteLine(string.Format("{1} {0} = new {1}({2});", varName, typeName, styles));
		}
	}

	void ConstructDateField(XElement elem, string varName, string typeName)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append(GetBaseClassStyles(elem, true));

		string mode = "DateField.DATE_TIME";
		var attr = elem.Attributes(@"Mode").FirstOrDefault();
		if (attr!=null) {
			if (attr.Value == "Date") mode = "DateField.DATE";
			else if (attr.Value == "Time") mode = "DateField.TIME";
		}
		if (mode != null) {
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append(mode);
		}
		string timeFormat = null;
		var attr1 = elem.Attributes(@"TimeFormat").FirstOrDefault();
		if (attr1!=null) {
			if (attr1.Value == "Short") timeFormat = "DateFormat.TIME_SHORT";
			else if (attr1.Value == "Long") timeFormat = "DateFormat.TIME_LONG";
			else timeFormat = "DateFormat.TIME_DEFAULT";
		}
		string dateFormat = null;
		var attr2 = elem.Attributes(@"DateFormat").FirstOrDefault();
		if (attr2 != null) {
			if (attr2.Value == "Short") dateFormat = "DateFormat.DATE_SHORT";
			else if (attr2.Value == "Long") dateFormat = "DateFormat.DATE_LONG";
			else if (attr2.Value == "Medium") dateFormat = "DateFormat.DATE_MEDIUM";
			else if (attr2.Value == "Full") dateFormat = "DateFormat.DATE_FULL";
			else dateFormat = "DateFormat.DATE_DEFAULT";
		}

		string formatArg = ""; 
		if (timeFormat != null) formatArg += timeFormat;
		if (dateFormat != null)
		{
			if (formatArg.Length > 0) formatArg = formatArg + " | ";
			formatArg = formatArg + dateFormat;
		}

		String formatStr = string.Format("DateFormat.getInstance({0})", formatArg);
		
		string styles = sb.ToString();
		var attr3 = elem.Attributes(@"GenerateMember").SingleOrDefault();
		if (attr3 == null || ((bool)attr3))
		{
			WriteLine(string.Format("{0} = new {1}(null, Long.MIN_VALUE, {2});", varName, typeName, styles));
		}
		else
		{
			WriteLine(string.Format("{1} {0} = new {1}(null, Long.MIN_VALUE, {2});", varName, typeName, styles));
		}
		WriteLine(string.Format("{0}.setFormat({1});", varName, formatStr));

		var attr4 = elem.Attributes(@"Label").FirstOrDefault();
		if (attr4 != null && attr4.Value.Trim().Length > 0)
			WriteLine(string.Format("{0}.setLabel(\"{1}\");", varName, attr4.Value));

		var attr5 = elem.Attributes(@"Date").FirstOrDefault();
		if (attr5 != null)
			WriteLine(string.Format("{0}.setDate(HttpDateParser.parse(\"{1}\"));", varName, attr5.Value));

		var attr6 = elem.Attributes(@"Editable").FirstOrDefault();
		if (attr6 != null)
			WriteLine(string.Format("{0}.setEditable({1});", varName, attr6.Value));
	}

	void ConstructObjectChoiceField(XElement elem, string varName, string typeName)
	{
		StringBuilder sb = new StringBuilder();		

		sb.Append(GetBaseClassStyles(elem, true));
		string styles = sb.ToString();

		var attr = elem.Attributes(@"GenerateMember").SingleOrDefault();
		if (attr == null || ((bool)attr))
		{			
			WriteLine(string.Format("{0} = new {1}({2}{3});", varName, typeName, styles.Length == 0 ? "" : "null, null, 0, ", styles));
		}
		else
		{
			WriteLine(string.Format("{1} {0} = new {1}({2}{3});", varName, typeName, styles.Length == 0 ? "" : "null, null, 0, ", styles));
		}

		var attr1 = elem.Attributes(@"Label").FirstOrDefault();
		if (attr1 != null && attr1.Value.Trim().Length > 0)
			WriteLine(string.Format("{0}.setLabel(\"{1}\");", varName, attr1.Value));

		var choices = elem.Elements(@"Choice").ToList();
		if (choices.Count > 0)
		{
			StringBuilder sb1 = new StringBuilder();			
			for (int i = 0; i < choices.Count - 1; i++)
			{
				sb1.Append(string.Format("\"{0}\", \r\n", choices[i].Attribute(@"Value").Value));		
			}
			sb1.Append(string.Format("\"{0}\"", choices[choices.Count - 1].Attribute(@"Value").Value));
			WriteLine(string.Format("Object[] choices=new Object[] {{ " + sb1.ToString() + " }};"));
			WriteLine(string.Format("{0}.setChoices(choices);", varName));
		}

		var attr2 = elem.Attributes(@"SelectedIndex").FirstOrDefault();
		if (attr2 != null)
			WriteLine(string.Format("{0}.setSelectedIndex({1});", varName, attr2.Value));
	}

	void ConstructGaugeField(XElement elem, string varName, string typeName)
	{
		StringBuilder sb = new StringBuilder();		

		sb.Append(GetBaseClassStyles(elem, false));

		var attr = elem.Attributes(@"LabelAsProgress").FirstOrDefault();
		if (attr != null && (bool)attr)
		{
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("GaugeField.LABEL_AS_PROGRESS");
		}
		var attr1 = elem.Attributes(@"NoText").FirstOrDefault();
		if (attr1 != null && (bool)attr1)
		{
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("GaugeField.NO_TEXT");
		}
		var attr2 = elem.Attributes(@"Percent").FirstOrDefault();
		if (attr2 != null  && (bool)attr2)
		{
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("GaugeField.PERCENT");
		}

		string styles = sb.ToString();

		var attr3 = elem.Attributes(@"GenerateMember").SingleOrDefault();
		if (attr3 == null || ((bool)attr3))
		{			
			WriteLine(string.Format("{0} = new {1}({2}{3});", varName, typeName, styles.Length == 0 ? "" : "null, 0, 100, 0, ", styles));
		}
		else
		{
			WriteLine(string.Format("{1} {0} = new {1}({2}{3});", varName, typeName, styles.Length == 0 ? "" : "null, 0, 100, 0, ", styles));
		}

		string txt = null;
		var attr4 = elem.Attributes(@"Label").FirstOrDefault();
		if (attr4 != null && attr4.Value.Trim().Length > 0)
			txt = attr4.Value;
		
		int min = 0;
		var attrMin = elem.Attributes(@"Minimum").FirstOrDefault();
		if (attrMin != null)
			min = (int)attrMin;

		int max = 100;
		var attrMax = elem.Attributes(@"Maximum").FirstOrDefault();
		if (attrMax != null)
			max = (int)attrMax;
		
		int value = 0;
		var attrValue = elem.Attributes(@"Value").FirstOrDefault();
		if (attrValue != null)
			value = (int)attrValue;

		WriteLine(string.Format("{0}.reset({1}, {2}, {3}, {4});", varName, txt == null ? "null" : "\"" + txt + "\"", min, max, value));

		var attr5 = elem.Attributes(@"Editable").FirstOrDefault();
		if (attr5 != null)
			WriteLine(string.Format("{0}.setEditable({1});", varName, attr5.Value));
	}

	void ConstructSeparator(XElement elem, string varName, string typeName)
	{		
		var attr2 = elem.Attributes(@"GenerateMember").SingleOrDefault();
		if (attr2 == null || ((bool)attr2))
		{				
			WriteLine(string.Format("{0} = new {1}();", varName, typeName));
		}
		else
		{
			WriteLine(string.Format("{1} {0} = new {1}();", varName, typeName));
		}
	}

	void ConstructBasicManager(XElement elem, string varName, string typeName)
	{
		StringBuilder sb = new StringBuilder();		

		sb.Append(GetBaseClassStyles(elem, false));
		
		var attr = elem.Attributes(@"VerticalScroll").FirstOrDefault();
		if (typeName == "FlowFieldManager")
		{
			if (attr !=null && !(bool)attr)
			{
				if (sb.Length > 0) sb.Append(" | ");
				sb.Append("Manager.NO_VERTICAL_SCROLL");
			}
		}
		else
		{
			if (attr != null && (bool)attr)
			{
				if (sb.Length > 0) sb.Append(" | ");
				sb.Append("Manager.VERTICAL_SCROLL");
			}
		}
		var attr1 = elem.Attributes(@"HorizontalScroll").FirstOrDefault();
		if (attr1 !=null && (bool)attr1)
		{
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("Manager.HORIZONTAL_SCROLL");
		}
		var attr2 = elem.Attributes(@"VerticalScrollBar").FirstOrDefault();
		if (attr2 != null && (bool)attr2)
		{
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("Manager.VERTICAL_SCROLLBAR");
		}
		var attr3 = elem.Attributes(@"HorizontalScrollBar").FirstOrDefault();
		if (attr3 !=null  && (bool)attr3)
		{
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("Manager.HORIZONTAL_SCROLLBAR");
		}
		string styles = sb.ToString();		

		var attr4 = elem.Attributes(@"GenerateMember").SingleOrDefault();
		if (attr4 == null || ((bool)attr4))
		{			
			WriteLine(string.Format("{0} = new {1}({2});", varName, typeName, styles));
		}
		else
		{
			WriteLine(string.Format("{1} {0} = new {1}({2});", varName, typeName, styles));
		}
	}

    void ConstructLabel(XElement elem, string varName, string typeName)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(GetBaseClassStyles(elem, false));
        string styles = sb.ToString();

        var attr = elem.Attributes(@"GenerateMember").SingleOrDefault();
        if (attr == null || ((bool)attr))
        {
            WriteLine(string.Format("{0} = new {1}({2}{3});", varName, typeName, styles.Length == 0 ? "" : "null, ", sb.ToString()));
        }
        else
        {
            WriteLine(string.Format("{1} {0} = new {1}({2}{3});", varName, typeName, styles.Length == 0 ? "" : "null, ", sb.ToString()));
        }

        var txtAttr = elem.Attributes(@"Text").FirstOrDefault();
        if (txtAttr != null && txtAttr.Value.Trim().Length > 0)
            WriteLine(string.Format("{0}.setText(\"{1}\");", varName, txtAttr.Value.Trim()));
    }

	void ConstructBitmap(XElement elem, string varName, string typeName)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append(GetBaseClassStyles(elem, false));
		string styles = sb.ToString();

		var attr = elem.Attributes(@"GenerateMember").SingleOrDefault();
		if (attr == null || ((bool)attr))
		{
			WriteLine(string.Format("{0} = new {1}({2}{3});", varName, typeName, styles.Length == 0 ? "" : "null, ", sb.ToString()));
		}
		else
		{
			WriteLine(string.Format("{1} {0} = new {1}({2}{3});", varName, typeName, styles.Length == 0 ? "" : "null, ", sb.ToString()));
		}

		int hSpace = 0;
        int vSpace = 0;
        var hAttr = elem.Attributes(@"HorizontalSpace").FirstOrDefault();
        if (hAttr != null)
            hSpace = (int)hAttr;
		var vAttr = elem.Attributes(@"VerticalSpace").FirstOrDefault();
		if (vAttr != null)
			vSpace = (int)vAttr;
        if (hSpace > 0 || vSpace > 0)
            WriteLine(string.Format("{0}.setSpace({1}, {2});", varName, hSpace, vSpace));

        var bitmapAttr = elem.Attributes(@"Bitmap").FirstOrDefault();  
        if (bitmapAttr != null && bitmapAttr.Value.Trim().Length > 0)
            WriteLine(string.Format("{0}.setBitmap(Bitmap.getBitmapResource(\"{1}\"));", varName, Path.GetFileName(bitmapAttr.Value)));
	}

	void ConstructButton(XElement elem, string varName, string typeName)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append(GetBaseClassStyles(elem, true));

		bool consumeClick = false;
		var attr = elem.Attributes(@"ConsumeClick").FirstOrDefault();
		if (attr != null && ((bool)attr))
			consumeClick = true;

		bool neverDirty = false;
		var attr2 = elem.Attributes(@"NeverDirty").FirstOrDefault();
		if (attr2 != null && ((bool)attr2))
			neverDirty = true;

		if (neverDirty)
		{
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("ButtonField.NEVER_DIRTY");
		}

		if (consumeClick)
		{
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("ButtonField.CONSUME_CLICK");
		}		
		
		var attr4 = elem.Attributes(@"GenerateMember").SingleOrDefault();
		if (attr4 == null || ((bool)attr4))
		{
			WriteLine(string.Format("{0} = new {1}({2});", varName, typeName, sb.ToString()));
		}
		else
		{
			WriteLine(string.Format("{1} {0} = new {1}({2});", varName, typeName, sb.ToString()));
		}
			

		var txtAttr = elem.Attributes(@"Label").FirstOrDefault();
		if (txtAttr != null && txtAttr.Value.Trim().Length > 0)
			WriteLine(string.Format("{0}.setLabel(\"{1}\");", varName, txtAttr.Value.Trim()));

		var editableAttr = elem.Attributes(@"Editable").FirstOrDefault();
		if (editableAttr != null && !(bool)editableAttr)
			WriteLine(string.Format("{0}.setEditable({1});", varName, editableAttr.Value));
	}

	void ConstructCheckbox(XElement elem, string varName, string typeName)
	{
		StringBuilder sb = new StringBuilder();		

		sb.Append(GetBaseClassStyles(elem, true));
		string styles = sb.ToString();

		var attr = elem.Attributes(@"GenerateMember").SingleOrDefault();
		if (attr == null || ((bool)attr))
		{			
			WriteLine(string.Format("{0} = new {1}({2}{3});", varName, typeName, styles.Length == 0 ? "" : "null, false, ", sb.ToString()));
		}
		else
		{
			WriteLine(string.Format("{1} {0} = new {1}({2}{3});", varName, typeName, styles.Length == 0 ? "" : "null, false, ", sb.ToString()));
		}

		var attr1 = elem.Attributes(@"Label").FirstOrDefault();
		if (attr1 != null && attr1.Value.Trim().Length > 0)
			WriteLine(string.Format("{0}.setLabel(\"{1}\");", varName, attr1.Value.Trim()));
		
		var attr2 = elem.Attributes(@"Checked").FirstOrDefault();
		if (attr2 != null && ((bool)attr2))
			WriteLine(string.Format("{0}.setChecked(true);", varName));

		var attr3 = elem.Attributes(@"Editable").FirstOrDefault();
		if (attr3 != null && (!(bool)attr3))
			WriteLine(string.Format("{0}.setEditable(false);", varName, attr3.Value));
	}

	void ConstructRadio(XElement elem, string varName, string typeName)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append(GetBaseClassStyles(elem, true));

		string groupName = "defaultGroup";
		var attr = elem.Attributes(@"GroupName").FirstOrDefault();
		if (attr != null && attr.Value.Trim().Length > 0)
			groupName = attr.Value;		

		string styles = sb.ToString();

		var attr4 = elem.Attributes(@"GenerateMember").SingleOrDefault();
		if (attr4 == null || ((bool)attr4))
		{
			WriteLine(string.Format("{0} = new {1}(null, {2}, false{3}{4});", varName, typeName, groupName, styles.Length == 0 ? "" : ", ", sb.ToString()));
		}
		else
		{
			WriteLine(string.Format("{1} {0} = new {1}(null, {2}, false{3}{4});", varName, typeName, groupName, styles.Length == 0 ? "" : ", ", sb.ToString()));
		}

		var attr1 = elem.Attributes(@"Label").FirstOrDefault();
		if (attr1 != null && attr1.Value.Trim().Length > 0)
			WriteLine(string.Format("{0}.setLabel(\"{1}\");", varName, attr1.Value.Trim()));

		var attr2 = elem.Attributes(@"Selected").FirstOrDefault();
		if (attr2!=null && ((bool)attr2))
			WriteLine(string.Format("{0}.setSelected(true);", varName));
		
		var attr3 = elem.Attributes(@"Editable").FirstOrDefault();
		if (attr3 != null && (!(bool)attr3))
			WriteLine(string.Format("{0}.setEditable(false);", varName, attr3.Value));
	}

	void ConstructNumericChoice(XElement elem, string varName, string typeName)
	{		
		int startValue = 0;
		var startAttr = elem.Attributes(@"Start").FirstOrDefault();
		if (startAttr != null) startValue = (int)startAttr;
		int endValue = 0;
		var endAttr = elem.Attributes(@"End").FirstOrDefault();		
		if (endAttr != null) endValue = (int)endAttr;
		if (endValue < startValue)
			endValue = startValue;
		int incrementValue = 1;
		var incAttr = elem.Attributes(@"Increment").FirstOrDefault();
		if (incAttr!=null)
			incrementValue = (int)incAttr;

		var attr2 = elem.Attributes(@"GenerateMember").SingleOrDefault();
		if (attr2 == null || ((bool)attr2))
		{				
			WriteLine(string.Format("{0} = new {1}(null, {2}, {3}, {4});", varName, typeName, startValue, endValue, incrementValue));
		}
		else
		{
			WriteLine(string.Format("{1} {0} = new {1}(null, {2}, {3}, {4});", varName, typeName, startValue, endValue, incrementValue));
		}

		var attr1 = elem.Attributes(@"Label").FirstOrDefault();
		if (attr1 != null && attr1.Value.Trim().Length > 0)
			WriteLine(string.Format("{0}.setLabel(\"{1}\");", varName, attr1.Value.Trim()));

		var indexAttr = elem.Attributes(@"SelectedIndex").FirstOrDefault();
		if (indexAttr!=null)
			WriteLine(string.Format("{0}.setSelectedIndex({1});", varName, (int)indexAttr));
	}

	void ConstructEditField(XElement elem, string varName, string typeName)
	{		
		StringBuilder sb = new StringBuilder();		
		sb.Append(GetBaseClassStyles(elem, true));
		string styles = sb.ToString();

		var attr = elem.Attributes(@"GenerateMember").SingleOrDefault();
		if (attr == null || ((bool)attr))
		{			
			WriteLine(string.Format("{0} = new {1}({2});", varName, typeName, styles));
		}
		else
		{
			WriteLine(string.Format("{1} {0} = new {1}({2});", varName, typeName, styles));
		}

		var attr1 = elem.Attributes(@"Label").FirstOrDefault();
		if (attr1 != null && attr1.Value.Trim().Length > 0)
			WriteLine(string.Format("{0}.setLabel(\"{1}\");", varName, attr1.Value.Trim()));

		var attr2 = elem.Attributes(@"Text").FirstOrDefault();
		if (attr2 != null && attr2.Value.Trim().Length > 0)
			WriteLine(string.Format("{0}.setText(\"{1}\");", varName, attr2.Value.Trim()));

		var attr3 = elem.Attributes(@"Editable").FirstOrDefault();
		if (attr3 != null && (!(bool)attr3))
			WriteLine(string.Format("{0}.setEditable(false);", varName));
	}

	string GetBaseClassStyles(XElement elem, bool defaultFocusable)
	{
		bool focusable = defaultFocusable;
		var attrFocusable = elem.Attributes(@"Focusable").FirstOrDefault();
		if (attrFocusable != null) focusable = (bool)attrFocusable;

		int hAlignment = 0;
		var attrHAlignment = elem.Attributes(@"HorizontalAlignment").FirstOrDefault();
		if (attrHAlignment != null)
		{
			if (attrHAlignment.Value == "Center") hAlignment = 1;
			else if (attrHAlignment.Value == "Right") hAlignment = 2;
		}

		int vAlignment = 0;
		var attrVAlignment = elem.Attributes(@"VerticalAlignment").FirstOrDefault();
		if (attrVAlignment != null)
		{
			if (attrVAlignment.Value == "Center") vAlignment = 1;
			else if (attrVAlignment.Value == "Bottom") vAlignment = 2;
		}

		StringBuilder sb = new StringBuilder();

		if (!focusable && defaultFocusable)
			sb.Append("Field.NON_FOCUSABLE");
		else if (focusable && !defaultFocusable)
			sb.Append("Field.FOCUSABLE");

		if (hAlignment > 0)
		{
			if (sb.Length > 0) sb.Append(" | ");
			if (hAlignment == 1)
				sb.Append("Field.FIELD_HCENTER");
			else
				sb.Append("Field.FIELD_RIGHT");
		}
		if (vAlignment > 0)
		{
			if (sb.Length > 0) sb.Append(" | ");
			if (vAlignment == 1)
				sb.Append("Field.FIELD_VCENTER");
			else
				sb.Append("Field.FIELD_BOTTOM");
		}
		var attrUseAllWidth = elem.Attributes(@"UseAllWidth").FirstOrDefault();
		if (attrUseAllWidth != null && (bool)attrUseAllWidth)
		{
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("Field.USE_ALL_WIDTH");
		}

		var attrUseAllHeight = elem.Attributes(@"UseAllHeight").FirstOrDefault();
		if (attrUseAllHeight !=null && (bool)attrUseAllHeight)
		{
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("Field.USE_ALL_HEIGHT");
		}

		var attrReadOnly = elem.Attributes(@"ReadOnly").FirstOrDefault();
		if (attrReadOnly != null && (bool)attrReadOnly)
		{
			if (sb.Length > 0) sb.Append(" | ");
			sb.Append("Field.READONLY");
		}
		


		return sb.ToString();
	}

	void WriteImports(XElement elem)
	{
		List<string> imports = new List<string>();
		imports.Add("import net.rim.device.api.ui.Field;");
		imports.Add("import net.rim.device.api.ui.Manager;");
		imports.Add("import net.rim.device.api.ui.container.*;");
		var elems = elem.Descendants().ToList();
		for (int i=0;i<elems.Count;i++)
		{
			string name = elems[i].Name.LocalName;
			string importClause = "";
			if (name == "CustomListField")
			{
				importClause = "import view.customComponents.CustomListField;";
			}
			else if (name.EndsWith("Field"))
			{
				importClause = "import net.rim.device.api.ui.component.*;";
			}
			else if (name.EndsWith("Manager"))
			{
				importClause = "import net.rim.device.api.ui.container.*;";
			}
			else if (name.EndsWith("Background"))
			{
				importClause = "import net.rim.device.api.ui.decor.*;";
			}
			if (!imports.Contains(importClause))
				imports.Add(importClause);			
		}
		foreach(var import in imports)
			WriteLine(import);
	}

	void WriteFields(XElement doc)
	{
		Dictionary<string, int> typeIndex = new Dictionary<string, int>();
		var elems = doc.Descendants().ToList();
		string[] ignoreElems = { "Font", "Background", "Title", "Banner", "Status", "Choice" };
		for (int i = 0; i < elems.Count; i++)
		{						
			if (ignoreElems.Contains(elems[i].Name.LocalName) || elems[i].Name.LocalName.EndsWith("Background"))
				continue;
			XElement elem = elems[i];
			// The name is taken before a field without a member is skipped, so the counters stay
			// in step with the initialization.
			string typeName = UpperInitial(elem.Name.LocalName);
			string varName = GetCurrentElementName(elem, typeIndex);
			var genAttr = elem.Attributes(@"GenerateMember").SingleOrDefault();
			if (genAttr != null && (!(bool)genAttr))
				continue;
			string access = "private";
			var visibAttr = elem.Attributes(@"Visibility").FirstOrDefault();
			if (visibAttr != null)
			{
				access = LowerInitial(visibAttr.Value);
			}

			WriteLine(string.Format("{0} {1} {2};", access, typeName, varName));
			if (typeName == "RadioButtonField")
			{
				if (!typeIndex.ContainsKey("defaultGroup"))
				{
					WriteLine(string.Format("private RadioButtonGroup {0} = new RadioButtonGroup();", "defaultGroup"));
					typeIndex["defaultGroup"] = 1;
				}
				var groupAttr = elem.Attributes("GroupName").FirstOrDefault();
				if (groupAttr != null && groupAttr.Value.Trim().Length > 0 && !typeIndex.ContainsKey(groupAttr.Value))
				{
					WriteLine(string.Format("private RadioButtonGroup {0} = new RadioButtonGroup();", groupAttr.Value));
					typeIndex[groupAttr.Value] = 1;
				}
			}
		}
	}
        
    string UpperInitial(string name)
    {
        return name[0].ToString().ToUpperInvariant() + name.Substring(1);
    }

    string LowerInitial(string name)
    {
        return name[0].ToString().ToLowerInvariant() + name.Substring(1);
    }
    }
}
