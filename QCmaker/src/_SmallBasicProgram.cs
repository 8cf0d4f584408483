/// <summary>
/// Builds a form for describing a model and turns it into the text of a QC file, which it writes to
/// disk and also shows on screen. _Main lays out every label, text box and button at fixed
/// positions, and registers onbuttonclicked as the only click handler. That handler sends each
/// click to the matching routine. The add and remove routines keep parallel 1-based arrays and
/// counts for bodygroups and skins, and rebuild their list boxes to match. compile reads the form
/// fields, walks those arrays to assemble the QC text in a fixed order, writes it to the export
/// folder and shows a green or red status line.
/// </summary>
internal sealed class _SmallBasicProgram
{
	
	private static Microsoft.SmallBasic.Library.Primitive playing;
	
	private static Microsoft.SmallBasic.Library.Primitive titletext;
	
	/// <summary>
	/// Line feed character, taken from code 10 in _Main; every line break in the two list boxes and
	/// in the generated QC text is this single character.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive @return;
	
	/// <summary>
	/// Double quote character, taken from code 34, used to wrap quoted values such as the model
	/// path, bodygroup names and the sequence name in the QC text.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive quotes;
	
	/// <summary>
	/// Tab character, taken from code 9, used to indent the lines inside the braces of the
	/// generated QC blocks.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive tab;
	
	private static Microsoft.SmallBasic.Library.Primitive mdlpath_label;
	
	private static Microsoft.SmallBasic.Library.Primitive mdlpath_txtbox;
	
	private static Microsoft.SmallBasic.Library.Primitive mdlpath_helpbox;
	
	private static Microsoft.SmallBasic.Library.Primitive mdlname_label;
	
	private static Microsoft.SmallBasic.Library.Primitive mdlname_txtbox;
	
	private static Microsoft.SmallBasic.Library.Primitive mdlname_helpbox;
	
	private static Microsoft.SmallBasic.Library.Primitive bodygroups_label;
	
	private static Microsoft.SmallBasic.Library.Primitive bodygroup_name;
	
	private static Microsoft.SmallBasic.Library.Primitive bodygroup_togglebutton;
	
	private static Microsoft.SmallBasic.Library.Primitive bodygroups_addbutton;
	
	private static Microsoft.SmallBasic.Library.Primitive bodygroups_delbutton;
	
	private static Microsoft.SmallBasic.Library.Primitive bodygroups_textbox;
	
	/// <summary>
	/// Number of bodygroups added so far; entries 1 to this value in bodygroups and
	/// bodygroupstoggles are the live ones, and compile loops over exactly that range.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive bodygroups_count;
	
	/// <summary>
	/// Kept in step with the toggle button's caption (1 for "Toggle", 0 for "Single"); newbodygroup
	/// and compile read the caption itself, not this value.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive bodygroup_toggleable;
	
	/// <summary>
	/// Top of the bodygroup list box (140); it is also added to skinsyoffset to place the skin list
	/// box lower on the form.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive bodygroups_yoffset;
	
	/// <summary>
	/// Small Basic array of bodygroup names keyed 1, 2, 3 and so on, stored without the ".dmx"
	/// suffix that the list box and the QC text add.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive bodygroups;
	
	/// <summary>
	/// Parallel to bodygroups at the same index, holding the caption ("Single" or "Toggle") that
	/// the toggle button had when that bodygroup was added.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive bodygroupstoggles;
	
	/// <summary>
	/// Shared loop counter used by delbodygroup, delskin and compile; each loop sets it back to 1
	/// before starting, so no value carries over between them.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive i;
	
	/// <summary>
	/// Vertical shift of the whole skin section below the bodygroup rows; for example, the Skins
	/// label lands at 112 + 180 = 292 and the skin list box at 140 + 180 = 320.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive skinsyoffset;
	
	private static Microsoft.SmallBasic.Library.Primitive skins_label;
	
	private static Microsoft.SmallBasic.Library.Primitive skin_name;
	
	private static Microsoft.SmallBasic.Library.Primitive skin_addbutton;
	
	private static Microsoft.SmallBasic.Library.Primitive skin_delbutton;
	
	private static Microsoft.SmallBasic.Library.Primitive skins_textbox;
	
	/// <summary>
	/// Number of skins added so far; entries 1 to this value in skins are the live ones.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive skins_count;
	
	/// <summary>
	/// Small Basic array of skin names keyed from 1, read in order by compile to write one skin
	/// family line each.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive skins;
	
	private static Microsoft.SmallBasic.Library.Primitive scale_label;
	
	private static Microsoft.SmallBasic.Library.Primitive scale_textbox;
	
	private static Microsoft.SmallBasic.Library.Primitive scale_minus;
	
	private static Microsoft.SmallBasic.Library.Primitive scale_plus;
	
	private static Microsoft.SmallBasic.Library.Primitive anim_label;
	
	private static Microsoft.SmallBasic.Library.Primitive anim_textbox;
	
	/// <summary>
	/// Shared row (500) for the export path label, text box, help button and compile button; the
	/// status text goes 25 pixels below it.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive exportpath_y;
	
	private static Microsoft.SmallBasic.Library.Primitive exportpath_label;
	
	private static Microsoft.SmallBasic.Library.Primitive exportpath_txtbox;
	
	private static Microsoft.SmallBasic.Library.Primitive exportpath_helpbox;
	
	/// <summary>
	/// Large read-only-looking box on the right that receives the full QC text at the end of each
	/// compile.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive qcbox;
	
	private static Microsoft.SmallBasic.Library.Primitive compilebutton;
	
	/// <summary>
	/// Status text shape made by compile; each compile removes the previous one first, so only one
	/// status line is on screen.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive donetext;
	
	private static Microsoft.SmallBasic.Library.Primitive mdlpath;
	
	private static Microsoft.SmallBasic.Library.Primitive mdlname;
	
	private static Microsoft.SmallBasic.Library.Primitive exportpath;
	
	/// <summary>
	/// The QC text being assembled, rebuilt from scratch on every compile.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive compiledqc;
	
	/// <summary>
	/// Result of File.WriteContents, compared against "FAILED" to choose the status colour and
	/// wording.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive writeresult;
	
	private static Microsoft.SmallBasic.Library.Primitive donestatus;
	
	/// <summary>
	/// Runs once at start-up and only builds the form; after it returns, all work happens in
	/// onbuttonclicked in response to clicks.
	/// </summary>
	internal static void _Main()
	{
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
		playing = ((Microsoft.SmallBasic.Library.Primitive)("True"));
		// The click handler is attached before any button exists; every button click, whichever
		// control it comes from, goes to onbuttonclicked.
		Microsoft.SmallBasic.Library.Controls.ButtonClicked += new Microsoft.SmallBasic.Library.SmallBasicCallback(onbuttonclicked);
		Microsoft.SmallBasic.Library.GraphicsWindow.Title = ((Microsoft.SmallBasic.Library.Primitive)("telnenia QCmaker v1.0"));
		Microsoft.SmallBasic.Library.GraphicsWindow.Width = ((Microsoft.SmallBasic.Library.Primitive)(800));
		Microsoft.SmallBasic.Library.GraphicsWindow.Height = ((Microsoft.SmallBasic.Library.Primitive)(550));
		Microsoft.SmallBasic.Library.GraphicsWindow.CanResize = ((Microsoft.SmallBasic.Library.Primitive)("False"));
		Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = ((Microsoft.SmallBasic.Library.Primitive)("White"));
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("LightGray"));
		// Fills a light gray band 40 pixels tall across the top as a title bar; its width of 1000
		// is more than the 800-pixel window, so it covers the full width.
		Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(1000)), ((Microsoft.SmallBasic.Library.Primitive)(40)));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(20));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = ((Microsoft.SmallBasic.Library.Primitive)("True"));
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
		titletext = Microsoft.SmallBasic.Library.Shapes.AddText(((Microsoft.SmallBasic.Library.Primitive)("telnenia QCmaker 1.0")));
		Microsoft.SmallBasic.Library.Shapes.Move(titletext, ((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(8)));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = ((Microsoft.SmallBasic.Library.Primitive)("False"));
		// The three special characters are made once here and reused by every routine that builds
		// text.
		@return = Microsoft.SmallBasic.Library.Text.GetCharacter(((Microsoft.SmallBasic.Library.Primitive)(10)));
		quotes = Microsoft.SmallBasic.Library.Text.GetCharacter(((Microsoft.SmallBasic.Library.Primitive)(34)));
		tab = Microsoft.SmallBasic.Library.Text.GetCharacter(((Microsoft.SmallBasic.Library.Primitive)(9)));
		// Each text shape and control takes the font size in effect when it is created, which is
		// why the size is dropped to 10 around each "?" button and set back to 15 afterwards.
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(15));
		mdlpath_label = Microsoft.SmallBasic.Library.Shapes.AddText(((Microsoft.SmallBasic.Library.Primitive)("MDL Path")));
		Microsoft.SmallBasic.Library.Shapes.Move(mdlpath_label, ((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(50)));
		mdlpath_txtbox = Microsoft.SmallBasic.Library.Controls.AddTextBox(((Microsoft.SmallBasic.Library.Primitive)(130)), ((Microsoft.SmallBasic.Library.Primitive)(50)));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(10));
		mdlpath_helpbox = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)("?")), ((Microsoft.SmallBasic.Library.Primitive)(300)), ((Microsoft.SmallBasic.Library.Primitive)(50)));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(15));
		mdlname_label = Microsoft.SmallBasic.Library.Shapes.AddText(((Microsoft.SmallBasic.Library.Primitive)("MDL Name")));
		Microsoft.SmallBasic.Library.Shapes.Move(mdlname_label, ((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(75)));
		mdlname_txtbox = Microsoft.SmallBasic.Library.Controls.AddTextBox(((Microsoft.SmallBasic.Library.Primitive)(130)), ((Microsoft.SmallBasic.Library.Primitive)(75)));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(10));
		mdlname_helpbox = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)("?")), ((Microsoft.SmallBasic.Library.Primitive)(300)), ((Microsoft.SmallBasic.Library.Primitive)(75)));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(20));
		bodygroups_label = Microsoft.SmallBasic.Library.Shapes.AddText(((Microsoft.SmallBasic.Library.Primitive)("Bodygroups")));
		Microsoft.SmallBasic.Library.Shapes.Move(bodygroups_label, ((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(112)));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(15));
		bodygroup_name = Microsoft.SmallBasic.Library.Controls.AddTextBox(((Microsoft.SmallBasic.Library.Primitive)(110)), ((Microsoft.SmallBasic.Library.Primitive)(112)));
		// The ".dmx" hint is drawn straight onto the window rather than added as a shape, so
		// nothing can move or remove it later.
		Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(((Microsoft.SmallBasic.Library.Primitive)(275)), ((Microsoft.SmallBasic.Library.Primitive)(115)), ((Microsoft.SmallBasic.Library.Primitive)(".dmx")));
		// Starts with the caption "Single"; clicking it flips between "Single" and "Toggle", and
		// whatever caption it shows when + is pressed is what gets stored for that bodygroup.
		bodygroup_togglebutton = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)("Single")), ((Microsoft.SmallBasic.Library.Primitive)(315)), ((Microsoft.SmallBasic.Library.Primitive)(110)));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(20));
		bodygroups_addbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)("+")), ((Microsoft.SmallBasic.Library.Primitive)(375)), ((Microsoft.SmallBasic.Library.Primitive)(108)));
		bodygroups_delbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)("-")), ((Microsoft.SmallBasic.Library.Primitive)(400)), ((Microsoft.SmallBasic.Library.Primitive)(108)));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(15));
		bodygroups_textbox = Microsoft.SmallBasic.Library.Controls.AddMultiLineTextBox(((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(140)));
		Microsoft.SmallBasic.Library.Controls.SetSize(bodygroups_textbox, ((Microsoft.SmallBasic.Library.Primitive)(200)), ((Microsoft.SmallBasic.Library.Primitive)(140)));
		// Both counts start at 0, so the first add writes to index 1.
		bodygroups_count = ((Microsoft.SmallBasic.Library.Primitive)(0));
		bodygroup_toggleable = ((Microsoft.SmallBasic.Library.Primitive)(0));
		bodygroups_yoffset = ((Microsoft.SmallBasic.Library.Primitive)(140));
		skinsyoffset = ((Microsoft.SmallBasic.Library.Primitive)(180));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(20));
		skins_label = Microsoft.SmallBasic.Library.Shapes.AddText(((Microsoft.SmallBasic.Library.Primitive)("Skins")));
		// Skin label, name box and buttons use the bodygroup row positions (112 and 108) plus
		// skinsyoffset, so that offset moves the whole skin row together.
		Microsoft.SmallBasic.Library.Shapes.Move(skins_label, ((Microsoft.SmallBasic.Library.Primitive)(0)), (((Microsoft.SmallBasic.Library.Primitive)(112)) + skinsyoffset));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(15));
		skin_name = Microsoft.SmallBasic.Library.Controls.AddTextBox(((Microsoft.SmallBasic.Library.Primitive)(50)), (((Microsoft.SmallBasic.Library.Primitive)(112)) + skinsyoffset));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(20));
		skin_addbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)("+")), ((Microsoft.SmallBasic.Library.Primitive)(220)), (((Microsoft.SmallBasic.Library.Primitive)(108)) + skinsyoffset));
		skin_delbutton = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)("-")), ((Microsoft.SmallBasic.Library.Primitive)(245)), (((Microsoft.SmallBasic.Library.Primitive)(108)) + skinsyoffset));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(15));
		// Placed at 140 + 180 = 320, directly below the skin row, in the same way the bodygroup
		// list sits below its row.
		skins_textbox = Microsoft.SmallBasic.Library.Controls.AddMultiLineTextBox(((Microsoft.SmallBasic.Library.Primitive)(0)), (bodygroups_yoffset + skinsyoffset));
		Microsoft.SmallBasic.Library.Controls.SetSize(skins_textbox, ((Microsoft.SmallBasic.Library.Primitive)(200)), ((Microsoft.SmallBasic.Library.Primitive)(140)));
		skins_count = ((Microsoft.SmallBasic.Library.Primitive)(0));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(20));
		scale_label = Microsoft.SmallBasic.Library.Shapes.AddText(((Microsoft.SmallBasic.Library.Primitive)("Scale")));
		Microsoft.SmallBasic.Library.Shapes.Move(scale_label, ((Microsoft.SmallBasic.Library.Primitive)(210)), ((Microsoft.SmallBasic.Library.Primitive)(140)));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(15));
		scale_textbox = Microsoft.SmallBasic.Library.Controls.AddTextBox(((Microsoft.SmallBasic.Library.Primitive)(280)), ((Microsoft.SmallBasic.Library.Primitive)(140)));
		Microsoft.SmallBasic.Library.Controls.SetSize(scale_textbox, ((Microsoft.SmallBasic.Library.Primitive)(50)), ((Microsoft.SmallBasic.Library.Primitive)(25)));
		// Scale starts at 1; the - and + buttons change it by whole steps from there.
		Microsoft.SmallBasic.Library.Controls.SetTextBoxText(scale_textbox, ((Microsoft.SmallBasic.Library.Primitive)(1)));
		scale_minus = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)("-")), ((Microsoft.SmallBasic.Library.Primitive)(260)), ((Microsoft.SmallBasic.Library.Primitive)(140)));
		scale_plus = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)("+")), ((Microsoft.SmallBasic.Library.Primitive)(335)), ((Microsoft.SmallBasic.Library.Primitive)(140)));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(20));
		anim_label = Microsoft.SmallBasic.Library.Shapes.AddText(((Microsoft.SmallBasic.Library.Primitive)("Anim")));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(15));
		Microsoft.SmallBasic.Library.Shapes.Move(anim_label, ((Microsoft.SmallBasic.Library.Primitive)(210)), ((Microsoft.SmallBasic.Library.Primitive)(175)));
		anim_textbox = Microsoft.SmallBasic.Library.Controls.AddTextBox(((Microsoft.SmallBasic.Library.Primitive)(260)), ((Microsoft.SmallBasic.Library.Primitive)(175)));
		// Export path, compile button and status text all use this value, so changing it moves
		// that whole bottom row.
		exportpath_y = ((Microsoft.SmallBasic.Library.Primitive)(500));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(15));
		exportpath_label = Microsoft.SmallBasic.Library.Shapes.AddText(((Microsoft.SmallBasic.Library.Primitive)("Export Path")));
		Microsoft.SmallBasic.Library.Shapes.Move(exportpath_label, ((Microsoft.SmallBasic.Library.Primitive)(120)), exportpath_y);
		exportpath_txtbox = Microsoft.SmallBasic.Library.Controls.AddTextBox(((Microsoft.SmallBasic.Library.Primitive)(220)), exportpath_y);
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(10));
		exportpath_helpbox = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)("?")), ((Microsoft.SmallBasic.Library.Primitive)(390)), exportpath_y);
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(15));
		// Sized 350 by 500, filling the right side of the 800-pixel-wide window from x = 450.
		qcbox = Microsoft.SmallBasic.Library.Controls.AddMultiLineTextBox(((Microsoft.SmallBasic.Library.Primitive)(450)), ((Microsoft.SmallBasic.Library.Primitive)(50)));
		Microsoft.SmallBasic.Library.Controls.SetSize(qcbox, ((Microsoft.SmallBasic.Library.Primitive)(350)), ((Microsoft.SmallBasic.Library.Primitive)(500)));
		compilebutton = Microsoft.SmallBasic.Library.Controls.AddButton(((Microsoft.SmallBasic.Library.Primitive)("Compile")), ((Microsoft.SmallBasic.Library.Primitive)(10)), exportpath_y);
		Microsoft.SmallBasic.Library.Controls.SetSize(compilebutton, ((Microsoft.SmallBasic.Library.Primitive)(100)), ((Microsoft.SmallBasic.Library.Primitive)(50)));
		Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
	}
	
	/// <summary>
	/// Appends the current name and toggle caption as a new last entry. For example, with count 0,
	/// name "body" and caption "Toggle", the list box gains the line "body.dmx Toggle",
	/// bodygroups[1] becomes "body", bodygroupstoggles[1] becomes "Toggle", and the count becomes
	/// 1. The name is not checked before it is stored.
	/// </summary>
	internal static void newbodygroup()
	{
		// The list box is extended rather than rebuilt, so its lines stay in the same order as the
		// array indices.
		Microsoft.SmallBasic.Library.Controls.SetTextBoxText(bodygroups_textbox, ((((((Microsoft.SmallBasic.Library.Controls.GetTextBoxText(bodygroups_textbox) + Microsoft.SmallBasic.Library.Controls.GetTextBoxText(bodygroup_name)) + (Microsoft.SmallBasic.Library.Primitive)".dmx ")) + Microsoft.SmallBasic.Library.Controls.GetButtonCaption(bodygroup_togglebutton))) + @return));
		// The index count + 1 is written before the count is raised, which keeps the arrays
		// 1-based and lets the count double as the last used index.
		bodygroups = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Controls.GetTextBoxText(bodygroup_name), bodygroups, (bodygroups_count + ((Microsoft.SmallBasic.Library.Primitive)(1))));
		bodygroupstoggles = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Controls.GetButtonCaption(bodygroup_togglebutton), bodygroupstoggles, (bodygroups_count + ((Microsoft.SmallBasic.Library.Primitive)(1))));
		bodygroups_count = (bodygroups_count + ((Microsoft.SmallBasic.Library.Primitive)(1)));
	}
	
	internal static void delbodygroup()
	{
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((bodygroups_count > ((Microsoft.SmallBasic.Library.Primitive)(0))))) {
			Microsoft.SmallBasic.Library.Controls.SetTextBoxText(bodygroups_textbox, ((Microsoft.SmallBasic.Library.Primitive)("")));
			i = ((Microsoft.SmallBasic.Library.Primitive)(1));
			while (true)
			{
				// The bound uses the count before it is lowered, so the last entry is left out of
				// the rebuilt list.
				if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= (bodygroups_count - ((Microsoft.SmallBasic.Library.Primitive)(1)))))) {
					break;
				}
				Microsoft.SmallBasic.Library.Controls.SetTextBoxText(bodygroups_textbox, ((((((((Microsoft.SmallBasic.Library.Controls.GetTextBoxText(bodygroups_textbox) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bodygroups, i))) + (Microsoft.SmallBasic.Library.Primitive)(".dmx "))) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bodygroupstoggles, i))) + @return)));
				i = (i + ((Microsoft.SmallBasic.Library.Primitive)(1)));
			}
			// Lowered only after the loop, because the loop bound depends on the old value.
			bodygroups_count = (bodygroups_count - ((Microsoft.SmallBasic.Library.Primitive)(1)));
		}
	}
	
	/// <summary>
	/// Same pattern as newbodygroup, with a single array and no toggle: the name is appended to the
	/// list box and stored at index skins_count + 1, then the count is raised.
	/// </summary>
	internal static void newskin()
	{
		Microsoft.SmallBasic.Library.Controls.SetTextBoxText(skins_textbox, ((Microsoft.SmallBasic.Library.Controls.GetTextBoxText(skins_textbox) + Microsoft.SmallBasic.Library.Controls.GetTextBoxText(skin_name)) + @return));
		skins = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Controls.GetTextBoxText(skin_name), skins, (skins_count + ((Microsoft.SmallBasic.Library.Primitive)(1))));
		skins_count = (skins_count + ((Microsoft.SmallBasic.Library.Primitive)(1)));
	}
	
	/// <summary>
	/// Removes the most recent skin by rebuilding the list box from entries 1 to skins_count - 1
	/// and then lowering the count; with no skins, it does nothing.
	/// </summary>
	internal static void delskin()
	{
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((skins_count > ((Microsoft.SmallBasic.Library.Primitive)(0))))) {
			Microsoft.SmallBasic.Library.Controls.SetTextBoxText(skins_textbox, ((Microsoft.SmallBasic.Library.Primitive)("")));
			i = ((Microsoft.SmallBasic.Library.Primitive)(1));
			while (true)
			{
				if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= (skins_count - ((Microsoft.SmallBasic.Library.Primitive)(1)))))) {
					break;
				}
				Microsoft.SmallBasic.Library.Controls.SetTextBoxText(skins_textbox, (((Microsoft.SmallBasic.Library.Controls.GetTextBoxText(skins_textbox) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(skins, i))) + @return));
				i = (i + ((Microsoft.SmallBasic.Library.Primitive)(1)));
			}
			skins_count = (skins_count - ((Microsoft.SmallBasic.Library.Primitive)(1)));
		}
	}
	
	/// <summary>
	/// Assembles the QC text in a fixed order: a header comment, $scale, $modelname, one $bodygroup
	/// block per entry, fixed surface, vertex, contents and lighting settings, $cdmaterials, a
	/// $texturegroup with one line per skin, $cbox and $bbox, and a single $sequence built from the
	/// Anim box. It then writes the text to a file, shows a status line and copies the text into
	/// qcbox.
	/// </summary>
	internal static void compile()
	{
		// Clears the previous status text so repeated compiles do not stack status lines on top of
		// each other.
		Microsoft.SmallBasic.Library.Controls.Remove(donetext);
		// Path, name and export folder are read once into fields, because each is used more than
		// once below, including in the file name and the status text.
		mdlpath = Microsoft.SmallBasic.Library.Controls.GetTextBoxText(mdlpath_txtbox);
		mdlname = Microsoft.SmallBasic.Library.Controls.GetTextBoxText(mdlname_txtbox);
		exportpath = Microsoft.SmallBasic.Library.Controls.GetTextBoxText(exportpath_txtbox);
		compiledqc = ((((((Microsoft.SmallBasic.Library.Primitive)("//QC generated with telnenia\' porting tools")) + @return)) + @return));
		// The scale box text is inserted as typed; no number check is made.
		compiledqc = ((compiledqc + (Microsoft.SmallBasic.Library.Primitive)("$scale ")) + Microsoft.SmallBasic.Library.Controls.GetTextBoxText(scale_textbox)) + @return + @return;
		// Joins the path and name with a backslash and adds ".mdl". For example, path
		// "props\chair" and name "chair" give $modelname "props\chair\chair.mdl".
		compiledqc = (((((compiledqc + (Microsoft.SmallBasic.Library.Primitive)("$modelname ")) + quotes) + mdlpath) + (Microsoft.SmallBasic.Library.Primitive)("\\")) + mdlname + (Microsoft.SmallBasic.Library.Primitive)(".mdl")) + quotes + @return + @return;
		i = ((Microsoft.SmallBasic.Library.Primitive)(1));
		while (true)
		{
			// Runs for indexes 1 to bodygroups_count; with no bodygroups, no $bodygroup block is
			// written.
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= bodygroups_count))) {
				break;
			}
			compiledqc = (compiledqc + (Microsoft.SmallBasic.Library.Primitive)("$bodygroup ")) + quotes + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bodygroups, i) + quotes;
			// For an entry "body", this produces the lines $bodygroup "body", then {, then a tab
			// and studio body.dmx.
			compiledqc = ((((((((compiledqc + @return) + (Microsoft.SmallBasic.Library.Primitive)("{")) + @return) + tab) + (Microsoft.SmallBasic.Library.Primitive)("studio ")) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bodygroups, i)) + (Microsoft.SmallBasic.Library.Primitive)(".dmx")) + @return);
			// Only entries stored with the "Toggle" caption get the extra blank option line;
			// "Single" entries get just the one studio line.
			if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bodygroupstoggles, i)) == ((Microsoft.SmallBasic.Library.Primitive)("Toggle")))) {
				compiledqc = compiledqc + tab + (Microsoft.SmallBasic.Library.Primitive)("blank") + @return;
			}
			compiledqc = compiledqc + (Microsoft.SmallBasic.Library.Primitive)("}") + @return;
			i = (i + ((Microsoft.SmallBasic.Library.Primitive)(1)));
		}
		// These settings are fixed text that is the same for every model; none of them comes from
		// the form.
		compiledqc = (compiledqc + @return + (Microsoft.SmallBasic.Library.Primitive)("$surfaceprop ")) + quotes + (Microsoft.SmallBasic.Library.Primitive)("default") + quotes + @return + @return;
		compiledqc = compiledqc + (Microsoft.SmallBasic.Library.Primitive)("$maxverts 65530") + @return + @return;
		compiledqc = (compiledqc + (Microsoft.SmallBasic.Library.Primitive)("$contents ")) + quotes + (Microsoft.SmallBasic.Library.Primitive)("solid") + quotes + @return + @return;
		compiledqc = compiledqc + (Microsoft.SmallBasic.Library.Primitive)("$illumposition -0.008 1.473 16.447") + @return + @return;
		// The materials folder reuses the MDL path from the first text box, so the model and its
		// materials share the same folder string.
		compiledqc = (compiledqc + (Microsoft.SmallBasic.Library.Primitive)("$cdmaterials ")) + quotes + mdlpath + quotes + @return;
		// Opens the skinfamilies block; the loop below writes one line per skin before the closing
		// brace at the end.
		compiledqc = (((compiledqc + (Microsoft.SmallBasic.Library.Primitive)("$texturegroup ")) + quotes) + (Microsoft.SmallBasic.Library.Primitive)("skinfamilies")) + quotes + @return + (Microsoft.SmallBasic.Library.Primitive)("{") + @return;
		i = ((Microsoft.SmallBasic.Library.Primitive)(1));
		while (true)
		{
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= skins_count))) {
				break;
			}
			// Each skin becomes one indented line with its index as a trailing comment; for
			// example, skin 2 named "red" gives { red } //skin 2.
			compiledqc = (((((compiledqc + tab) + (Microsoft.SmallBasic.Library.Primitive)("{ ")) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(skins, i)) + (Microsoft.SmallBasic.Library.Primitive)(" } //skin ")) + i) + @return;
			i = (i + ((Microsoft.SmallBasic.Library.Primitive)(1)));
		}
		// The block is closed even when there are no skins, leaving an empty skinfamilies block.
		compiledqc = (compiledqc + (Microsoft.SmallBasic.Library.Primitive)("}")) + @return;
		compiledqc = (compiledqc + (Microsoft.SmallBasic.Library.Primitive)("$cbox 0 0 0 0 0 0")) + @return + @return + (Microsoft.SmallBasic.Library.Primitive)("$bbox -100 -100 -100 100 100 100") + @return + @return;
		// The Anim box text is used twice: as the sequence name and as a file under anims\ with
		// ".dmx" added. For example, "idle" gives $sequence "idle" { and then a tab and
		// "anims\idle.dmx".
		compiledqc = ((((((((compiledqc + (Microsoft.SmallBasic.Library.Primitive)("$sequence ")) + quotes) + Microsoft.SmallBasic.Library.Controls.GetTextBoxText(anim_textbox)) + quotes) + (Microsoft.SmallBasic.Library.Primitive)(" {")) + @return) + tab) + quotes) + (Microsoft.SmallBasic.Library.Primitive)("anims\\");
		compiledqc = ((((compiledqc + Microsoft.SmallBasic.Library.Controls.GetTextBoxText(anim_textbox)) + (Microsoft.SmallBasic.Library.Primitive)(".dmx")) + quotes) + @return + tab);
		// Fixed fade and frame-rate lines end the sequence; the closing brace is the last
		// character of the text, with no line break after it.
		compiledqc = ((compiledqc + (Microsoft.SmallBasic.Library.Primitive)("fadein 0.2")) + @return + tab + (Microsoft.SmallBasic.Library.Primitive)("fadeout 0.2") + @return + tab + (Microsoft.SmallBasic.Library.Primitive)("fps 30")) + @return + (Microsoft.SmallBasic.Library.Primitive)("}");
		// The output file name is exportpath, a backslash, mdlname and ".qc". The same name is
		// shown in the status text below. The file is written first, so that the status can tell
		// whether it was saved.
		writeresult = Microsoft.SmallBasic.Library.File.WriteContents(((((exportpath + (Microsoft.SmallBasic.Library.Primitive)("\\")) + mdlname) + (Microsoft.SmallBasic.Library.Primitive)(".qc"))), compiledqc);
		// Font size and colour are set before the status shape is created, because the shape takes
		// them at creation.
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(15));
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Green"));
		donestatus = ((Microsoft.SmallBasic.Library.Primitive)("Compiled to "));
		// A write that fails, for example to an export folder that does not exist, is reported in
		// red instead.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((writeresult) == ((Microsoft.SmallBasic.Library.Primitive)("FAILED"))))) {
			Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Red"));
			donestatus = ((Microsoft.SmallBasic.Library.Primitive)("Could not write to "));
		}
		// Reads, for example, "Compiled to C:\out as chair.qc" when the export path is C:\out and
		// the name is chair.
		donetext = Microsoft.SmallBasic.Library.Shapes.AddText((((donestatus + exportpath) + (Microsoft.SmallBasic.Library.Primitive)(" as ")) + mdlname) + (Microsoft.SmallBasic.Library.Primitive)(".qc"));
		// Placed at 500 + 25 = 525, just under the export path row.
		Microsoft.SmallBasic.Library.Shapes.Move(donetext, ((Microsoft.SmallBasic.Library.Primitive)(120)), (exportpath_y + ((Microsoft.SmallBasic.Library.Primitive)(25))));
		// Brush goes back to black after the status shape; the font size is left at 12 for any
		// shape made later.
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(12));
		// The QC text is shown whether or not the write succeeded, so it can still be copied by
		// hand after a failure.
		Microsoft.SmallBasic.Library.Controls.SetTextBoxText(qcbox, compiledqc);
	}
	
	/// <summary>
	/// Handles every button on the form. It compares Controls.LastClickedButton against each stored
	/// button name and runs the first branch that matches.
	/// </summary>
	internal static void onbuttonclicked()
	{
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((Microsoft.SmallBasic.Library.Controls.LastClickedButton) == compilebutton))) {
			compile();
		} else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((Microsoft.SmallBasic.Library.Controls.LastClickedButton) == bodygroups_addbutton))) {
			newbodygroup();
		} else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((Microsoft.SmallBasic.Library.Controls.LastClickedButton) == bodygroups_delbutton))) {
			delbodygroup();
		} else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((Microsoft.SmallBasic.Library.Controls.LastClickedButton) == skin_addbutton))) {
			newskin();
		} else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((Microsoft.SmallBasic.Library.Controls.LastClickedButton) == skin_delbutton))) {
			delskin();
		} else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((Microsoft.SmallBasic.Library.Controls.LastClickedButton) == bodygroup_togglebutton))) {
			// Flips the caption between "Single" and "Toggle" and keeps bodygroup_toggleable in
			// step. Only bodygroups added afterwards pick up the new caption.
			if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((Microsoft.SmallBasic.Library.Controls.GetButtonCaption(bodygroup_togglebutton)) == ((Microsoft.SmallBasic.Library.Primitive)("Single"))))) {
				Microsoft.SmallBasic.Library.Controls.SetButtonCaption(bodygroup_togglebutton, ((Microsoft.SmallBasic.Library.Primitive)("Toggle")));
				bodygroup_toggleable = ((Microsoft.SmallBasic.Library.Primitive)(1));
			} else {
				Microsoft.SmallBasic.Library.Controls.SetButtonCaption(bodygroup_togglebutton, ((Microsoft.SmallBasic.Library.Primitive)("Single")));
				bodygroup_toggleable = ((Microsoft.SmallBasic.Library.Primitive)(0));
			}
		} else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((Microsoft.SmallBasic.Library.Controls.LastClickedButton) == scale_minus))) {
			// While the box holds a number, this subtracts 1; for example, 2.5 becomes 1.5. There
			// is no lower limit, so repeated clicks go to 0 and below.
			Microsoft.SmallBasic.Library.Controls.SetTextBoxText(scale_textbox, ((Microsoft.SmallBasic.Library.Controls.GetTextBoxText(scale_textbox)) - ((Microsoft.SmallBasic.Library.Primitive)(1))));
		} else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((Microsoft.SmallBasic.Library.Controls.LastClickedButton) == scale_plus))) {
			// While the box holds a number, this adds 1; for example, 1 becomes 2.
			Microsoft.SmallBasic.Library.Controls.SetTextBoxText(scale_textbox, ((Microsoft.SmallBasic.Library.Controls.GetTextBoxText(scale_textbox)) + ((Microsoft.SmallBasic.Library.Primitive)(1))));
		}
	}
}
