/*
 * Lets the user pick an auto-format and previews it in an embedded browser. Each selection deletes
 * the earlier temporary items and builds an ASP.NET page from register directives, a Page_Load
 * script that loads the chosen format, and the preview control's markup without data sources, data
 * bindings or client-side events. That page is written into a new project item, and the browser
 * navigates to it under the project URL. OK or Apply loads the format into the edited control.
 * Disposing deletes the temporary items and restores any Global.asax removed for the preview.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	using System;
	using System.IO;
	using System.Text.RegularExpressions;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml;
	using EnvDTE;
	using System.Web.UI;
	using System.Web.UI.Design;
	using DevExpress.Web.ASPxDataControls.Internal.Serializer;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Design.Helpers;

	public class AutoFormatDesignerFrame : ASPxFrame {
		/// <summary>
		/// Always the first list entry; it keeps the control as it is, so applying it does nothing
		/// and the preview script leaves out LoadAutoFormat.
		/// </summary>
		protected const string CurrentAutoFormatName = @"My Current Settings";
		
		#region Fields
		/// <summary>
		/// Set only after Global.asax was read and deleted; only then does RestoreGlobalAsaxFile
		/// write bufferGlobalAsaxFile back.
		/// </summary>
		bool isAsaxFileRemoved = false;
		string bufferGlobalAsaxFile = "";
		AutoFormatManager themesManager;
		AutoFormatPreviewManager previewManager;
		MemoryStream bufferStream = new MemoryStream();
		/// <summary>
		/// Items created for previews; each is deleted on the next selection or on dispose.
		/// </summary>
		ArrayList tempProjectItems = new ArrayList();
		/// <summary>
		/// Filled by FindPathToSelectedItem, which prepends one folder name and a slash per level,
		/// such as "Admin/".
		/// </summary>
		string localUrl = "";
		/// <summary>
		/// Starts at -1 so the first name is TempForm00000.aspx. It rises on every attempt, failed
		/// ones included.
		/// </summary>
		int tempFileIndex = -1;
		ASPxWebControl previewCtrl = null;

		protected ListBox lbThemes;
		protected Label lSelectAutoFormat;
		protected Label lPreview;
		protected AxWebBrowser webBrowser;
		string projectFolder;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Properties
		protected IAutoPreviewSupport AutoPreviewableEditor { get { return InitInfo.EditingObjectDesigner as IAutoPreviewSupport; } }
		/// <summary>
		/// Built on first access and then filled from the editing designer's control sets, which
		/// needs that designer to implement IAutoPreviewSupport.
		/// </summary>
		protected AutoFormatPreviewManager PreviewManager {
			get {
				if (previewManager == null) {
					previewManager = new AutoFormatPreviewManager();
					InitializePreviewManager();
				}
				return previewManager; 
			}
		}
		protected ASPxWebControl EditingControl { get { return EditingComponent as ASPxWebControl; } }
		/// <summary>
		/// Keeps the last item of the first control set, cast to ASPxWebControl, and caches it once
		/// it is non-null.
		/// </summary>
		protected ASPxWebControl PreviewCtrl {
			get {
				if(previewCtrl == null)
					foreach(object currentObject in PreviewManager[0])
						previewCtrl = currentObject as ASPxWebControl;
				return previewCtrl;
			}
		}
		protected string SelectedAutoFormatName {
			get {
				return lbThemes.SelectedIndex == -1 ? "" : (string)lbThemes.Items[lbThemes.SelectedIndex];
			}
		}
		#endregion

		public AutoFormatDesignerFrame() {
			InitializeComponent();
			InitializeFrame();
		}

		ProjectItem GetProjectItem() {
			return InitInfo.DesignerHost.GetService(typeof(ProjectItem)) as ProjectItem;
		}
		/// <summary>
		/// Returns null when the designer host offers no ProjectItem service.
		/// </summary>
		DTE GetDTE() {
			ProjectItem pItem = GetProjectItem();
			if (pItem == null) return null;
			return pItem.DTE;
		}

		/// <summary>
		/// Returns "" when there is no project item or containing project.
		/// </summary>
		string GetProjectName() {
			ProjectItem pItem = GetProjectItem();
			if (pItem != null) {
				Project pj = pItem.ContainingProject;
				if (pj != null) return pj.Name;
			}
			return "";
		}
		/// <summary>
		/// Retries until AddNewItem succeeds, rethrowing when there is no ItemOperations object or
		/// the five-digit names run out. If adding TempForm00000.aspx throws,
		/// TempForm00001.aspx is tried next. Only the file name is returned; the caller adds the
		/// URL.
		/// </summary>
		string MakeTempFile(string content) {
			ProjectItem tempItem = null;
			DTE dte = GetDTE();
			string name;
			ItemOperations io = null;
			while (true) {
				try {
					tempFileIndex++;
					// The format pads the index to five digits, so index 7 gives
					// TempForm00007.aspx.
					name = string.Format("TempForm{0:00000}.aspx", tempFileIndex);
					io = DesignUtils.GetComObjectProperty(dte,
						"ItemOperations") as ItemOperations;
					tempItem = io.AddNewItem("Web Project Items\\Text File", name);
				} catch (Exception e) { 
					string message = e.Message;
					if (io == null || tempFileIndex >= 99999) throw;
					continue; 
				}
				break;
			} 
			CreateContent(tempItem, content); 
			return name;
		}

		/// <summary>
		/// Gets the window with the given identifier and goes two levels into its UI hierarchy to
		/// the node named like the project. Under that node it finds the selected item and records
		/// its folder path in localUrl. Returns early when there is no DTE.
		/// </summary>
		void FindLocalUrl(){
			DTE dte = GetDTE(); 
			if (dte == null) return;
			Windows windows = DesignUtils.GetComObjectProperty(dte, "Windows") as Windows;
			Window window = DesignUtils.InvokeComObjectMethod(windows, "Item", new object[]{"{3AE79031-E1BC-11D0-8F78-00A0C9110057}"}) as Window;
			UIHierarchy uiHierarchy = DesignUtils.GetComObjectProperty(window, "Object") as UIHierarchy;
			UIHierarchyItems hierarchyItems = DesignUtils.GetComObjectProperty(uiHierarchy, "UIHierarchyItems") as UIHierarchyItems;
			foreach(UIHierarchyItem item in hierarchyItems) {
				UIHierarchyItems innerItems = DesignUtils.GetComObjectProperty(item, "UIHierarchyItems") as UIHierarchyItems;
				foreach(UIHierarchyItem innerItem in innerItems) {
					string itemName = DesignUtils.GetComObjectProperty(innerItem, "Name") as string;
					string projectName = GetProjectName();
					if(itemName == projectName) {
						UIHierarchyItems pItems = DesignUtils.GetComObjectProperty(innerItem, "UIHierarchyItems") as UIHierarchyItems;
						FindPathToSelectedItem(pItems);
					}
				}
			}
		}

		/// <summary>
		/// Depth-first search that returns true once a selected item is found below. Each ancestor
		/// prepends its name on the way back, so only the folders above the item are kept. A
		/// selected Default.aspx inside Admin gives "Admin/".
		/// </summary>
		bool FindPathToSelectedItem(UIHierarchyItems items){
			foreach(UIHierarchyItem innerItem in items) {
				bool isSelected = (bool)DesignUtils.GetComObjectProperty(innerItem, "IsSelected");
				if(isSelected) return true;
					
				UIHierarchyItems innerItems = DesignUtils.GetComObjectProperty(innerItem, "UIHierarchyItems") as UIHierarchyItems;
				isSelected = FindPathToSelectedItem(innerItems);
				if(isSelected){
					string name = DesignUtils.GetComObjectProperty(innerItem, "Name") as string;
					localUrl = name + "/" + localUrl;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Switches the HTML window to tab 0, inserts the content at the document start and saves.
		/// It then removes the item from the project but keeps it in tempProjectItems so
		/// RemoveTempFiles can call Delete later.
		/// </summary>
		void CreateContent(ProjectItem tempItem, string content) {
			Document tempDoc = tempItem.Document;
			TextDocument textDocument = DesignUtils.InvokeComObjectMethod(tempDoc, "Object", 
				new object[]{"TextDocument"}) as TextDocument;
			Window activeWindow = DesignUtils.GetComObjectProperty(tempDoc, "ActiveWindow") as Window;
			HTMLWindow htmlWindow = DesignUtils.GetComObjectProperty(activeWindow, "Object") as HTMLWindow;
			DesignUtils.SetComObjectProperty(htmlWindow, "CurrentTab", 0);
			TextPoint startPoint = DesignUtils.GetComObjectProperty(textDocument, "StartPoint") as TextPoint;
			EditPoint editPoint = DesignUtils.InvokeComObjectMethod(startPoint, "CreateEditPoint", new object[]{}) as EditPoint;
			DesignUtils.InvokeComObjectMethod(editPoint, "Insert", new object[]{content});
			
			tempItem.Save("");
			tempItem.Remove();
			tempProjectItems.Add(tempItem);
		}

		/// <summary>
		/// For a project at C:\Web\Shop.csproj this reads C:\Web\&lt;project
		/// name&gt;.csproj.webinfo. It takes the Web element's URLPath and cuts it at the last
		/// slash, so "x/Shop/Shop.csproj" gives "x/Shop". It also sets projectFolder, which
		/// IsProjectCompiled and the Global.asax methods need.
		/// </summary>
		protected string GetProjectUrl(string projectFullName){
			int dotIndex = projectFullName.LastIndexOf(".");
			string fileExtention = projectFullName.Substring(dotIndex);
			string projectPath = projectFullName.Substring(0, projectFullName.LastIndexOf("\\"));
			projectFolder = projectPath;
			string webinfoFileName = projectPath + "\\" +  GetProjectName() + fileExtention + ".webinfo";

			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, external entities and DTDs referenced by the file are not fetched
			// during Load.
			xmlDocument.XmlResolver = null;
			xmlDocument.Load(webinfoFileName);
			XmlNode webNode = xmlDocument.SelectSingleNode("//Web");
			string urlPath = webNode.Attributes["URLPath"].Value;
			int lastSlashIndex = urlPath.LastIndexOf("/");
			string projectUrl = urlPath.Substring(0, lastSlashIndex);
			return projectUrl;
		}

		#region Override

		/// <summary>
		/// FindLocalUrl must come first: filling the list selects index 0, which raises
		/// SelectedIndexChanged and runs the first preview.
		/// </summary>
		protected override void CopyDataFromComponent() {
			this.themesManager = new AutoFormatManager();
			FindLocalUrl();
			FillThemesListBox();
		}

		/// <summary>
		/// Apply disables Save after loading the format; OK only loads it.
		/// </summary>
		protected override void OnApplyButtonClick() {
			ApplyAutoFormatToControl();
			EnableSaveButton(false);
		}
		protected override void OnOkButtonClick()  {
			ApplyAutoFormatToControl();
		}
		#endregion
		/// <summary>
		/// The stream is truncated first so no bytes from an earlier save remain after the new
		/// ones.
		/// </summary>
		protected void SaveAutoFormatToBuffer() {
			bufferStream.SetLength(0);
			PreviewCtrl.SaveAutoFormat(bufferStream);
		}

		protected void LoadAutoFormatFromBuffer() {
			EditingControl.LoadAutoFormat(bufferStream);
			NotifyPropertyChanged();
		}

		protected void ApplyAutoFormatToControl(){
			if (CurrentAutoFormatName == SelectedAutoFormatName) {
				return;
			}
			EditingControl.LoadAutoFormat(SelectedAutoFormatName);
			NotifyPropertyChanged();
		}

		/// <summary>
		/// GetProjectUrl must run before IsProjectCompiled, because it sets projectFolder. If the
		/// full project name is empty, a message is shown instead of a preview.
		/// </summary>
		protected virtual void NavigatePreview() {
			StringWriter tw = new StringWriter();
			new HtmlTextWriter(tw);
			string fullFileName = DesignUtils.GetProjectFullName(InitInfo.DesignerHost);
			if (fullFileName == "") {
				ShowExclamation();
				return;
			}
			string projectUrl = GetProjectUrl(fullFileName);
			if(!IsProjectCompiled()){
				RemoveGlobalAsax();
			}
			string content = GenerateTempFileContent();
			string tempFile = MakeTempFile(content);
			// Given "x/Shop", "Admin/" and "TempForm00002.aspx", this produces
			// "x/Shop/Admin/TempForm00002.aspx".
			string u = projectUrl + "/" + localUrl + tempFile;
			// Every optional Navigate argument gets a null reference.
			object Empty = null;
			webBrowser.Navigate(u, ref Empty, ref Empty, ref Empty, ref Empty);
		}

		protected virtual string GetRegisterDerictives() {
			IWebFormReferenceManager manager = InitInfo.EditingObjectSite.GetService(typeof(IWebFormReferenceManager)) as IWebFormReferenceManager;
			return manager.GetRegisterDirectives();
		}

		protected string GetTagPrefix(Type type) {
			IWebFormReferenceManager manager = InitInfo.EditingObjectSite.GetService(typeof(IWebFormReferenceManager)) as IWebFormReferenceManager;
			return manager.GetTagPrefix(type);	
		}

		/// <summary>
		/// For the ID "ctl1" and the format "Classic" this returns ctl1.LoadAutoFormat("Classic");.
		/// </summary>
		protected string GetAutoFormatScript(string previewCtrlId) {
			if (SelectedAutoFormatName == CurrentAutoFormatName)
				return "";
			return string.Format(@"{0}.LoadAutoFormat(""{1}"");", previewCtrlId, SelectedAutoFormatName);
		}

		protected virtual string GetAutoFormatScript() {
			return GetAutoFormatScript(PreviewCtrl.ID);
		}

		/// <summary>
		/// The slots hold the register directives, the server script inside the HTML element, and
		/// the cleaned control markup inside a server form.
		/// </summary>
		protected string GenerateTempFileContent() {
			string content = 
			string.Format(@"{0}<%@ Page language=""c#"" Debug=""true"" %>
<%@ Import Namespace=""System.Data"" %><!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"" >
<HTML>
{1}<body>
<form id=""Form1"" method=""post"" runat=""server"">
{2}
</form></body></HTML>",
				GetRegisterDerictives(), GetScript(), GetControlsPersist());
			return content;
		}

		/// <summary>
		/// The doubled braces survive string.Format as the single braces of the Page_Load body.
		/// </summary>
		protected string GetScript() {
			string scriptText = 
				string.Format(
@"<script language=""C#"" runat=""server"">
void Page_Load(Object sender, EventArgs e) {{
{0}
{1}
}}
</script>
", GetInitializeScript(), GetAutoFormatScript());
			return scriptText;
		}

		/// <summary>
		/// The control is persisted to markup, then data sources, both quoting styles of
		/// data-binding attributes, and client-side event blocks are stripped in turn.
		/// </summary>
		protected virtual string GetControlsPersist() {
			string ctrlPersist = ControlPersister.PersistControl(PreviewCtrl);
			ctrlPersist = RemoveDataSourceDefinition(ctrlPersist);
			ctrlPersist = RemoveDataBindings(ctrlPersist);
			ctrlPersist = RemoveDataBindings2(ctrlPersist);
			ctrlPersist = RemoveClientSideEventsDefinition(ctrlPersist);
			return ctrlPersist;
		}

		protected virtual string GetInitializeScript() {
			return "";
		}

		/// <summary>
		/// Each line gives a namespace and a tag prefix, so opening and closing tags such as
		/// "&lt;Ns.Grid" become "&lt;cc1:Grid".
		/// </summary>
		protected string ReplaceTypeToNamespace(string ctrlPersist, string[] tagPrefixes) {
			foreach(string line in tagPrefixes) {
				ctrlPersist = ctrlPersist.Replace("<" + TagPrefixRegistrator.GetNameSpaceFromLine(line) + ".", 
					"<" + TagPrefixRegistrator.GetTagPrefixFromLine(line) + ":");
				ctrlPersist = ctrlPersist.Replace("</" + TagPrefixRegistrator.GetNameSpaceFromLine(line) + ".", 
					"</" + TagPrefixRegistrator.GetTagPrefixFromLine(line) + ":");
			}
			return ctrlPersist;
		}

		void InitializeFrame() {
			InitializeThemesListBox();
			InitializeWebBrowser();		
			InitializeLabels();
		}

		void ShowExclamation(){
			string text = "Sorry, Preview for AutoFormat isn't currently supported for this IDE.";
			webBrowser.SetHtml(text);
		}

		#region Initialize	
		void InitializeThemesListBox() {
			lbThemes = new ListBox();
			lbThemes.Parent = pnlLeft;
			lbThemes.Dock = DockStyle.Fill;
			lbThemes.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
		}

		void InitializeLabels() {
			InitializeSelectAutoFormatLabel();
			InitializePreviewAutoFormatLabel();
		}
		void InitializeSelectAutoFormatLabel() {
			lSelectAutoFormat = new Label();
			lSelectAutoFormat.AutoSize = true;
			lSelectAutoFormat.Parent = pnlLeft;
			lSelectAutoFormat.Dock = DockStyle.Top;
			lSelectAutoFormat.Text = "Select an AutoFormat:";
		}
		void InitializePreviewAutoFormatLabel() {
			lPreview = new Label();
			lPreview.AutoSize = true;
			lPreview.Parent = pnlRight;
			lPreview.Dock = DockStyle.Top;
			lPreview.Text = "Preview:";
		}

		/// <summary>
		/// The current-settings entry goes first, then every name from themesManager. Setting
		/// SelectedIndex to 0 raises the selection event.
		/// </summary>
		void FillThemesListBox() {
			lbThemes.Items.Clear();
			lbThemes.Items.Add(CurrentAutoFormatName);
			foreach(string themename in themesManager) {
				lbThemes.Items.Add(themename);
			}
			lbThemes.SelectedIndex = 0;
		}
		void InitializePreviewManager() {
			AutoPreviewControlSet[] sets = AutoPreviewableEditor.GetControlSets();
			foreach(AutoPreviewControlSet set in sets) {
				previewManager.AddControlSet(set);
			}
		}

		/// <summary>
		/// Removes DataSource='...' and at most one space after it.
		/// </summary>
		string RemoveDataSourceDefinition(string ctrlPersist) {
			string pattern = @"DataSource='[^']*' ?"; 
			Regex reg = new Regex(pattern); 
			return reg.Replace(ctrlPersist, "");
		}

		/// <summary>
		/// [\W\w]* matches line breaks too, and being greedy it runs from the first
		/// &lt;ClientSideEvents to the last /ClientSideEvents&gt;.
		/// </summary>
		string RemoveClientSideEventsDefinition(string ctrlPersist) {
			string pattern = @"<ClientSideEvents[\W\w]*/ClientSideEvents>"; 
			Regex reg = new Regex(pattern); 
			return reg.Replace(ctrlPersist, "");
		}

		/// <summary>
		/// Removes a double-quoted attribute that starts with "&lt;%#", such as Text="&lt;%#
		/// Eval(x) %&gt;", and one space after it. \b* matches empty, so "&lt;%#" must be
		/// contiguous.
		/// </summary>
		string RemoveDataBindings(string ctrlPersist) {
			string pattern =  @"\w+=""\b*<\b*%\b*#\b*[^""]*"" ?"; 
			Regex reg = new Regex(pattern); 
			return reg.Replace(ctrlPersist, "");
		}
		/// <summary>
		/// The same rule applied to single-quoted attribute values.
		/// </summary>
		string RemoveDataBindings2(string ctrlPersist) {
			string pattern =  @"\w+='\b*<\b*%\b*#\b*[^']*' ?"; 
			Regex reg = new Regex(pattern); 
			return reg.Replace(ctrlPersist, "");
		}

		/// <summary>
		/// The old temporary items are deleted before the new page is created, so only one preview
		/// item is kept per selection.
		/// </summary>
		void OnSelectedIndexChanged(object sender, EventArgs e) {
			RemoveTempFiles();
			NavigatePreview();
			EnableSaveButton(true);
		}
		/// <summary>
		/// BeginInit here pairs with the EndInit in the Load handler, after the control is
		/// parented.
		/// </summary>
		void InitializeWebBrowser() {
			webBrowser = new AxWebBrowser();
			webBrowser.BeginInit();
			webBrowser.Parent = pnlRight;
			this.pnlRight.Controls.Add(webBrowser);
			webBrowser.Dock = DockStyle.Fill;
			webBrowser.CausesValidation = false;
			webBrowser.ContainingControl = this;
			webBrowser.Enabled = true;
		}
		#endregion
		void ApplyAutoFormat() {
			string scheme = lbThemes.SelectedIndex > -1 ? (string)lbThemes.Items[lbThemes.SelectedIndex] : "";
			AutoFormatManager tm = new AutoFormatManager(); 
			PreviewCtrl.LoadAutoFormat(scheme);
		}

		/// <summary>
		/// True only when the bin folder under projectFolder contains &lt;project name&gt;.dll.
		/// </summary>
		bool IsProjectCompiled() {
			string binPath = projectFolder + @"\bin";
			if(!Directory.Exists(binPath)) return false;
			string[] files = System.IO.Directory.GetFiles(binPath, GetProjectName() + ".dll");
			return (files.Length != 0);
		}

		/// <summary>
		/// Reads the content before deleting, so it can be restored. Any failure is swallowed and
		/// leaves isAsaxFileRemoved false.
		/// </summary>
		void RemoveGlobalAsax(){
			string asaxPath = projectFolder + @"\Global.asax";
			try {
				using(StreamReader sr = new StreamReader(asaxPath)) {
					bufferGlobalAsaxFile = sr.ReadToEnd();
				}	
				File.Delete(asaxPath);	
				isAsaxFileRemoved = true;
			} catch {}
		}

		void RestoreGlobalAsaxFile(){
			if(isAsaxFileRemoved == false) return;
			string asaxPath = projectFolder + @"\Global.asax";
			using(StreamWriter sw = new StreamWriter(asaxPath)) {
				sw.Write(bufferGlobalAsaxFile);
			}	
			
		}

		/// <summary>
		/// The temporary items are deleted and Global.asax restored whatever the disposing flag is,
		/// before base disposal.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null) {
				components.Dispose();
			}
			try {
				RemoveTempFiles();
			} finally {
				RestoreGlobalAsaxFile();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Calls Delete on each recorded item, then clears the list so the items are not deleted
		/// twice.
		/// </summary>
		void RemoveTempFiles() {
			for(int i = 0; i < tempProjectItems.Count; i++) {
				ProjectItem projectItem = tempProjectItems[i] as ProjectItem;
				projectItem.Delete();
			}
			tempProjectItems.Clear();
		}

		void InitializeComponent() {
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// AutoFormatDesignerFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	pnlMain,
																																	this.lbCaption});
			this.Name = "AutoFormatDesignerFrame";
			this.Load += new System.EventHandler(this.AutoFormatDesignerFrame_Load);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Completes the initialization that InitializeWebBrowser began.
		/// </summary>
		private void AutoFormatDesignerFrame_Load(object sender, System.EventArgs e) {
			webBrowser.EndInit();
		}
	}
}
