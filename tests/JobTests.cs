using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a program from its start, works its window as a user would once the window
/// waits for input, then closes it.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Starts the program of the named assembly and runs the steps in its window. The steps get the
	/// window and a finder for the control whose name the program holds in the given field.
	/// </summary>
	private static void Run(string program, Action<Form, Func<string, Control>> steps)
	{
		// The type is looked up without a namespace, as the programs declare it.
		Assembly assembly = Assembly.Load(program);
		Type type = assembly.GetType("_SmallBasicProgram");
		Exception failure = null;
		// The Idle handler removes itself first so the steps run once, when the message loop of
		// the shown window first waits for input.
		EventHandler idle = null;
		idle = delegate {
			Application.Idle -= idle;
			Form window = Application.OpenForms[0];
			try {
				// The field is read when find is called, so names stored later, such as donetext
				// after a compile, are found too.
				steps(window, field => window.Controls[type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null).ToString()]);
			} catch (Exception e) {
				failure = e;
			}
			window.Close();
		};
		Application.Idle += idle;
		// This call blocks until the window closes, so every step has finished when it returns.
		assembly.EntryPoint.Invoke(null, null);
		if (failure != null) {
			ExceptionDispatchInfo.Capture(failure).Throw();
		}
	}
	
	/// <summary>
	/// PerformClick raises the click at once, so the program's handler has run when this returns.
	/// </summary>
	private static void Click(Func<string, Control> find, string field)
	{
		((Button)find(field)).PerformClick();
	}
	
	/// <summary>
	/// The multi-line boxes hold line breaks as \r\n. This turns them into the \n that the expected
	/// texts use.
	/// </summary>
	private static string Lines(Control box)
	{
		return box.Text.Replace("\r\n", "\n");
	}
	
	private static string NewFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(folder);
		return folder;
	}
	
	[Fact]
	public void QCmakerStartsWithItsLayout()
	{
		Run("QCmaker", (window, find) => {
			Assert.Equal("telnenia QCmaker v1.0", window.Text);
			Assert.Equal(800, window.ClientSize.Width);
			Assert.Equal(550, window.ClientSize.Height);
			Assert.Equal("telnenia QCmaker 1.0", find("titletext").Text);
			Assert.Equal("Single", find("bodygroup_togglebutton").Text);
			Assert.Equal("1", find("scale_textbox").Text);
			Assert.Equal("Compile", find("compilebutton").Text);
		});
	}
	
	[Fact]
	public void AddingPartsAppendsThemInTheCurrentMode()
	{
		Run("QCmaker", (window, find) => {
			find("bodygroup_name").Text = "body";
			Click(find, "bodygroups_addbutton");
			// Toggling after "body" is added changes only parts added later. "body" stays Single
			// and "arms" becomes Toggle.
			Click(find, "bodygroup_togglebutton");
			Assert.Equal("Toggle", find("bodygroup_togglebutton").Text);
			find("bodygroup_name").Text = "arms";
			Click(find, "bodygroups_addbutton");
			Click(find, "bodygroup_togglebutton");
			Assert.Equal("Single", find("bodygroup_togglebutton").Text);
			Assert.Equal("body.dmx Single\narms.dmx Toggle\n", Lines(find("bodygroups_textbox")));
		});
	}
	
	[Fact]
	public void RemovingTakesOffTheLastPartAndSkinAndNothingFromEmptyLists()
	{
		Run("QCmaker", (window, find) => {
			foreach (string name in new[] { "body", "arms" }) {
				find("bodygroup_name").Text = name;
				Click(find, "bodygroups_addbutton");
				find("skin_name").Text = name;
				Click(find, "skin_addbutton");
			}
			Click(find, "bodygroups_delbutton");
			Click(find, "skin_delbutton");
			Assert.Equal("body.dmx Single\n", Lines(find("bodygroups_textbox")));
			Assert.Equal("body\n", Lines(find("skins_textbox")));
			// On each one-item list, the first of these clicks empties it and the next two hit an
			// empty list. The list must stay empty and still allow adding.
			for (int click = 0; click < 3; click++) {
				Click(find, "bodygroups_delbutton");
				Click(find, "skin_delbutton");
			}
			Assert.Equal("", find("bodygroups_textbox").Text);
			Assert.Equal("", find("skins_textbox").Text);
			find("bodygroup_name").Text = "legs";
			Click(find, "bodygroups_addbutton");
			Assert.Equal("legs.dmx Single\n", Lines(find("bodygroups_textbox")));
		});
	}
	
	[Fact]
	public void AddingSkinsAppendsThem()
	{
		Run("QCmaker", (window, find) => {
			find("skin_name").Text = "red";
			Click(find, "skin_addbutton");
			find("skin_name").Text = "blue";
			Click(find, "skin_addbutton");
			Assert.Equal("red\nblue\n", Lines(find("skins_textbox")));
		});
	}
	
	[Fact]
	public void ScaleStepsByOne()
	{
		Run("QCmaker", (window, find) => {
			// The scale starts at 1, so plus gives 2. It has no floor, so minus goes from 0 to -1.
			Click(find, "scale_plus");
			Assert.Equal("2", find("scale_textbox").Text);
			Click(find, "scale_minus");
			Click(find, "scale_minus");
			Assert.Equal("0", find("scale_textbox").Text);
			Click(find, "scale_minus");
			Assert.Equal("-1", find("scale_textbox").Text);
		});
	}
	
	[Fact]
	public void CompileWritesAndShowsTheQCScript()
	{
		string folder = NewFolder();
		string expected = "//QC generated with telnenia' porting tools\n\n$scale 1\n\n$modelname \"props\\crate\\box.mdl\"\n\n"
			+ "$bodygroup \"body\"\n{\n\tstudio body.dmx\n}\n"
			+ "$bodygroup \"arms\"\n{\n\tstudio arms.dmx\n\tblank\n}\n"
			+ "\n$surfaceprop \"default\"\n\n$maxverts 65530\n\n$contents \"solid\"\n\n$illumposition -0.008 1.473 16.447\n\n"
			+ "$cdmaterials \"props\\crate\"\n$texturegroup \"skinfamilies\"\n{\n\t{ red } //skin 1\n\t{ blue } //skin 2\n}\n"
			+ "$cbox 0 0 0 0 0 0\n\n$bbox -100 -100 -100 100 100 100\n\n"
			+ "$sequence \"idle\" {\n\t\"anims\\idle.dmx\"\n\tfadein 0.2\n\tfadeout 0.2\n\tfps 30\n}";
		Run("QCmaker", (window, find) => {
			find("mdlpath_txtbox").Text = "props\\crate";
			find("mdlname_txtbox").Text = "box";
			find("anim_textbox").Text = "idle";
			find("exportpath_txtbox").Text = folder;
			find("bodygroup_name").Text = "body";
			Click(find, "bodygroups_addbutton");
			// "arms" is added in Toggle mode, and in the expected text only its group has the
			// extra "blank" line.
			Click(find, "bodygroup_togglebutton");
			find("bodygroup_name").Text = "arms";
			Click(find, "bodygroups_addbutton");
			find("skin_name").Text = "red";
			Click(find, "skin_addbutton");
			find("skin_name").Text = "blue";
			Click(find, "skin_addbutton");
			Click(find, "compilebutton");
			Assert.Equal(expected, Lines(find("qcbox")));
			Assert.Equal("Compiled to " + folder + " as box.qc", find("donetext").Text);
		});
		Assert.Equal(expected, File.ReadAllText(Path.Combine(folder, "box.qc")));
	}
	
	[Fact]
	public void RecompilingLeavesOneStatusLine()
	{
		string folder = NewFolder();
		Run("QCmaker", (window, find) => {
			find("mdlname_txtbox").Text = "box";
			find("exportpath_txtbox").Text = folder;
			Click(find, "compilebutton");
			find("mdlname_txtbox").Text = "crate";
			Click(find, "compilebutton");
			// Only one status line may remain after two compiles, and it must name the second
			// file.
			Assert.Equal(new[] { "Compiled to " + folder + " as crate.qc" }, window.Controls.Cast<Control>().Select(control => control.Text).Where(text => text.StartsWith("Compiled to ")));
		});
		Assert.True(File.Exists(Path.Combine(folder, "crate.qc")));
	}
	
	[Fact]
	public void CompilingToAMissingFolderStillShowsTheScriptAndGoesOn()
	{
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Run("QCmaker", (window, find) => {
			find("mdlname_txtbox").Text = "box";
			find("exportpath_txtbox").Text = folder;
			Click(find, "compilebutton");
			Assert.Equal("Could not write to " + folder + " as box.qc", find("donetext").Text);
			Assert.StartsWith("//QC generated with telnenia' porting tools\n", Lines(find("qcbox")));
			Click(find, "scale_plus");
			Assert.Equal("2", find("scale_textbox").Text);
		});
		Assert.False(Directory.Exists(folder));
	}
	
	[Fact]
	public void VMTmakerStartsWithItsLayout()
	{
		Run("VMTmaker", (window, find) => {
			Assert.Equal("telnenia VMTmaker v2.0", window.Text);
			Assert.Equal(490, window.ClientSize.Width);
			Assert.Equal(430, window.ClientSize.Height);
			Assert.Equal("telnenia VMTmaker 2.0", find("titletext").Text);
			Assert.Equal("0", find("phongboost_txtbox").Text);
			Assert.Equal("Compile", find("compilebutton").Text);
		});
	}
	
	[Fact]
	public void PhongBoostStepsByOneAndAppendsToText()
	{
		Run("VMTmaker", (window, find) => {
			// From the starting "0", minus gives -1 and two pluses give 1. On "shiny", plus joins
			// instead of adding, which gives "shiny1".
			Click(find, "phongboost_minus");
			Assert.Equal("-1", find("phongboost_txtbox").Text);
			Click(find, "phongboost_plus");
			Click(find, "phongboost_plus");
			Assert.Equal("1", find("phongboost_txtbox").Text);
			find("phongboost_txtbox").Text = "shiny";
			Click(find, "phongboost_plus");
			Assert.Equal("shiny1", find("phongboost_txtbox").Text);
		});
	}
	
	[Fact]
	public void CompileWritesAndShowsTheMaterial()
	{
		string folder = NewFolder();
		string expected = "\"VertexlitGeneric\"\n{\n\t\"$basetexture\" \"models\\car\\paint.vtf\"\n"
			+ "\t\"$bumpmap\" \"models\\car\\paint_n.vtf\"\n\t\"$phongexponenttexture\" \"models\\car\\paint_e.vtf\"\n"
			+ "$basetexturealphaenvmapmask \"1\"\n$phong \"3\"\n$phongboost \"2\"\n$phongfresnelranges \"[0.05 0.5 1]\"\n"
			+ "$phongalbedotint \"1\"\n$basemapalphaphongmask \"1\"\n$phongalbedoboost \"1\"\n$halflambert 0\n$diffuseexp 1.5\n}";
		Run("VMTmaker", (window, find) => {
			find("filepath_txtbox").Text = "models\\car";
			find("basetexture_txtbox").Text = "paint";
			find("bumpmap_txtbox").Text = "paint_n";
			find("phongexponent_txtbox").Text = "paint_e";
			find("phongboost_txtbox").Text = "2";
			find("exportpath_txtbox").Text = folder;
			Click(find, "compilebutton");
			Assert.Equal(expected, Lines(find("vmtbox")));
			Assert.Equal("Compiled to " + folder + " as paint.vmt", find("donetext").Text);
			// The second compile goes to a missing folder and fails, so the file checked after Run
			// still holds the first compile's text.
			find("exportpath_txtbox").Text = Path.Combine(folder, "missing");
			Click(find, "compilebutton");
			Assert.Equal("Could not write to " + Path.Combine(folder, "missing") + " as paint.vmt", find("donetext").Text);
		});
		Assert.Equal(expected, File.ReadAllText(Path.Combine(folder, "paint.vmt")));
	}
	
	[Fact]
	public void EmptyBumpMapAndPhongExponentLeaveTheirLinesOut()
	{
		string folder = NewFolder();
		Run("VMTmaker", (window, find) => {
			find("filepath_txtbox").Text = "models\\car";
			find("basetexture_txtbox").Text = "paint";
			find("exportpath_txtbox").Text = folder;
			Click(find, "compilebutton");
		});
		// With both optional fields empty, the $basetexture line is followed directly by the fixed
		// lines.
		Assert.StartsWith("\"VertexlitGeneric\"\n{\n\t\"$basetexture\" \"models\\car\\paint.vtf\"\n$basetexturealphaenvmapmask \"1\"\n", File.ReadAllText(Path.Combine(folder, "paint.vmt")));
	}
	
	[Fact]
	public void EachHelpButtonShowsItsMessage()
	{
		string[] titles = { "FilePath", "BaseTexture", "BumpMap", "PhongExponent", "PhongBoost", "Export Path" };
		string[] buttons = { "filepath_helpbox", "basetexture_helpbox", "bumpmap_helpbox", "phongexponent_helpbox", "phongboost_helpbox", "exportpath_helpbox" };
		Run("VMTmaker", (window, find) => {
			for (int help = 0; help < buttons.Length; help++) {
				string title = null;
				EventHandler idle = null;
				// The message box runs its own modal loop. This Idle handler fires in it, takes
				// the newest open form, records its title and closes it, which lets Click return.
				idle = delegate {
					Application.Idle -= idle;
					Form message = Application.OpenForms.Cast<Form>().Last();
					title = message.Text;
					message.Close();
				};
				Application.Idle += idle;
				Click(find, buttons[help]);
				Assert.Equal("VMTmaker " + titles[help] + " Help", title);
			}
		});
	}
}
