/*
 * Builds a fixed-size window with text boxes for a texture folder, base texture, bump map, phong
 * exponent texture, export folder and phong boost, and turns them into "VertexlitGeneric" material
 * text when Compile is clicked. _Main draws the layout once and hooks onbuttonclicked to button
 * clicks. That handler tells buttons apart by comparing Controls.LastClickedButton with the
 * handles kept in the static fields. compile reads every text box at the moment of the click,
 * assembles the material, writes it to the export folder, and shows both the text and a status
 * line below the inputs. The static fields are shared state: control handles set in _Main and read
 * by the handler, plus the last status text and material box, which compile replaces on each run.
 */
using Microsoft.SmallBasic.Library;
internal sealed class _SmallBasicProgram {
    static Primitive playing;
    static Primitive titletext;
    static Primitive filepath_label;
    static Primitive filepath_txtbox;
    static Primitive filepath_helpbox;
    static Primitive basetexture_label;
    static Primitive basetexture_txtbox;
    static Primitive basetexture_helpbox;
    static Primitive bumpmap_label;
    static Primitive bumpmap_txtbox;
    static Primitive bumpmap_helpbox;
    static Primitive phongexponent_label;
    static Primitive phongexponent_txtbox;
    static Primitive phongexponent_helpbox;
    static Primitive exportpath_label;
    static Primitive exportpath_txtbox;
    static Primitive exportpath_helpbox;
    static Primitive phongboost_label;
    static Primitive phongboost_txtbox;
    static Primitive phongboost_minus;
    static Primitive phongboost_plus;
    static Primitive phongboost_helpbox;
    static Primitive compilebutton;
    static Primitive donetext;
    static Primitive filepath;
    static Primitive exportpath;
    static Primitive basetexture;
    static Primitive bumpmap;
    static Primitive phongexponent;
    static Primitive phongboost;
    static Primitive @return;
    static Primitive quotes;
    static Primitive tab;
    /// <summary>
    /// Optional material lines: each holds a whole tab-indented line ending in a line feed, or an
    /// empty string when its text box was left empty.
    /// </summary>
    static Primitive ifbumpmap;
    static Primitive ifphongexponent;
    static Primitive compiledvmt;
    /// <summary>
    /// Multi-line box showing the last compiled material; compile removes it before adding a new
    /// one so only the latest stays on screen.
    /// </summary>
    static Primitive vmtbox;
    static Primitive writeresult;
    static Primitive donestatus;
    internal static void _Main () {
      Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram ();
      playing = "True";
      // Subscribed before any button exists, so every button created below, help buttons included,
      // sends its clicks through onbuttonclicked.
      Controls.ButtonClicked += onbuttonclicked;
      GraphicsWindow.Title = "telnenia VMTmaker v2.0";
      GraphicsWindow.Width = 490;
      GraphicsWindow.Height = 430;
      GraphicsWindow.CanResize = "False";
      GraphicsWindow.BackgroundColor = "White";
// Title+border of title
      GraphicsWindow.BrushColor = "LightGray";
      // The 500-pixel band is wider than the 490-pixel window, so the gray title strip reaches the
      // right edge.
      GraphicsWindow.FillRectangle (0, 0, 500, 40);
      GraphicsWindow.FontSize = 20;
      GraphicsWindow.FontBold = "True";
      GraphicsWindow.BrushColor = "Black";
      titletext = Shapes.AddText ( "telnenia VMTmaker 2.0" );
      Shapes.Move (titletext, 0, 8);
      GraphicsWindow.FontBold = "False";
      GraphicsWindow.FontSize = 15;
// This block is the start of the text labels
      GraphicsWindow.BrushColor = "Black";
      GraphicsWindow.FontSize = 15;
      GraphicsWindow.BrushColor = "Black";
      GraphicsWindow.FontSize = 15;
      filepath_label = Shapes.AddText ( "Filepath" );
      Shapes.Move ( filepath_label, 0, 50 );
      filepath_txtbox = Controls.AddTextBox ( 130, 50 );
      // Font size drops to 10 only while each "?" button is created and returns to 15 for the next
      // label, so help buttons get smaller text than the labels.
      GraphicsWindow.FontSize = 10;
      filepath_helpbox = Controls.AddButton ( "?", 300, 50 );
      GraphicsWindow.FontSize = 15;
      basetexture_label = Shapes.AddText ( "BaseTexture" );
      Shapes.Move ( basetexture_label, 0, 85 );
      basetexture_txtbox = Controls.AddTextBox ( 130, 85 );
      GraphicsWindow.FontSize = 10;
      basetexture_helpbox = Controls.AddButton ( "?", 300, 85 );
      GraphicsWindow.FontSize = 15;
      bumpmap_label = Shapes.AddText ( "BumpMap" );
      Shapes.Move ( bumpmap_label, 0, 110 );
      bumpmap_txtbox = Controls.AddTextBox ( 130, 110 );
      GraphicsWindow.FontSize = 10;
      bumpmap_helpbox = Controls.AddButton ( "?", 300, 110 );
      GraphicsWindow.FontSize = 15;
      phongexponent_label = Shapes.AddText ( "PhongExponent" );
      Shapes.Move ( phongexponent_label, 0, 135 );
      phongexponent_txtbox = Controls.AddTextBox ( 130, 135 );
      GraphicsWindow.FontSize = 10;
      phongexponent_helpbox = Controls.AddButton ( "?", 300, 135 );
      GraphicsWindow.FontSize = 15;
      exportpath_label = Shapes.AddText ( "Export Path" );
      Shapes.Move ( exportpath_label, 120, 175 );
      exportpath_txtbox = Controls.AddTextBox ( 220, 170 );
      GraphicsWindow.FontSize = 10;
      exportpath_helpbox = Controls.AddButton ( "?", 390, 170 );
      GraphicsWindow.FontSize = 15;
      phongboost_label = Shapes.AddText ( "PhongBoost" );
      Shapes.Move ( phongboost_label, 340, 60 );
      // Phong boost has its own column on the right, with minus and plus buttons on either side of
      // a narrow 50-by-25 box that starts at 0, so the stepper always begins from a number.
      phongboost_txtbox = Controls.AddTextBox ( 360, 80 );
      Controls.SetSize ( phongboost_txtbox, 50, 25 );
      Controls.SetTextBoxText ( phongboost_txtbox, "0" );
      phongboost_minus = Controls.AddButton ( "-", 335, 80 );
      Controls.SetSize ( phongboost_minus, 20, 25 );
      phongboost_plus = Controls.AddButton ( "+", 415, 80 );
      Controls.SetSize ( phongboost_plus, 20, 25 );
      GraphicsWindow.FontSize = 10;
      phongboost_helpbox = Controls.AddButton ( "?", 440, 80 );
      GraphicsWindow.FontSize = 15;
      // Compile sits at the left of the export row; compile later places its status text at (120,
      // 200), just under the export path box, and the material box at (20, 230).
      compilebutton = Controls.AddButton ( "Compile", 10, 170 );
      Controls.SetSize ( compilebutton, 100, 50 );
      TextWindow.PauseIfVisible ();
      Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }
    internal static void compile () {
      // Clears the status line and the material box from the previous compile so repeated
      // compiles don't stack them on top of each other.
      Controls.Remove ( donetext );
      Controls.Remove ( vmtbox );
      // Every field is read fresh on each compile, so edits made between clicks, including stepper
      // changes to phong boost, are picked up.
      filepath = Controls.GetTextBoxText (filepath_txtbox);
      exportpath = Controls.GetTextBoxText (exportpath_txtbox);
      basetexture = Controls.GetTextBoxText (basetexture_txtbox);
      bumpmap = Controls.GetTextBoxText (bumpmap_txtbox);
      phongexponent = Controls.GetTextBoxText (phongexponent_txtbox);
      phongboost = Controls.GetTextBoxText (phongboost_txtbox);
      @return = Text.GetCharacter (10);
      quotes = Text.GetCharacter (34);
      tab = Text.GetCharacter (9);
      // An empty bump map field drops the whole $bumpmap line. With folder models\props and bump
      // map crate_n, the line is a tab, then "$bumpmap" "models\props\crate_n.vtf" and a line
      // feed.
      if ( Primitive.ConvertToBoolean ( bumpmap == "" ) ) {
        ifbumpmap = "";
      } else {
        ifbumpmap = tab + quotes + "$bumpmap" + quotes + " " + quotes + filepath + "\\" + bumpmap + ".vtf" + quotes + @return;
      }
      if ( Primitive.ConvertToBoolean ( phongexponent == "" ) ) {
        ifphongexponent = "";
      } else {
        ifphongexponent = tab + quotes + "$phongexponenttexture" + quotes + " " + quotes + filepath + "\\" + phongexponent + ".vtf" + quotes + @return;
      }
      // The material always has the $basetexture line and the fixed phong settings. Only
      // phongboost comes from the stepper box, inserted as typed between quotes, so 5 gives
      // $phongboost "5". The optional lines are spliced right after $basetexture, and the block
      // closes with } and no trailing line feed.
      compiledvmt = quotes + "VertexlitGeneric" + quotes + @return + "{" + @return + tab + quotes + "$basetexture" + quotes + " " + quotes + filepath + "\\" + basetexture + ".vtf" + quotes + @return + ifbumpmap + ifphongexponent + "$basetexturealphaenvmapmask " + quotes + "1" + quotes + @return + "$phong " + quotes + "3" + quotes + @return + "$phongboost " + quotes + phongboost + quotes + @return + "$phongfresnelranges " + quotes + "[0.05 0.5 1]" + quotes + @return + "$phongalbedotint " + quotes + "1" + quotes + @return + "$basemapalphaphongmask " + quotes + "1" + quotes + @return + "$phongalbedoboost " + quotes + "1" + quotes + @return + "$halflambert 0" + @return + "$diffuseexp 1.5" + @return + "}";
      GraphicsWindow.BrushColor = "Black";
      GraphicsWindow.FontSize = 12;
      // The material text is shown in this box whether or not the write below succeeds.
      vmtbox = Controls.AddMultiLineTextBox (20, 230);
      // The file is named after the base texture: export folder out and base texture crate give
      // out\crate.vmt. The return value, "SUCCESS" or "FAILED" from Small Basic's
      // File.WriteContents, is kept for the status check below.
      writeresult = File.WriteContents ( exportpath + "\\" + basetexture + ".vmt" , compiledvmt );
      Controls.SetSize ( vmtbox, 400, 200 );
      Controls.SetTextBoxText ( vmtbox, compiledvmt );
      // Green is the default; the check below can switch both colour and wording before the text
      // shape is drawn, because AddText takes the brush colour current at creation.
      GraphicsWindow.BrushColor = "Green";
      donestatus = "Compiled to ";
      // A write that fails, for example to an export folder that does not exist, is reported in
      // red instead.
      if ( Primitive.ConvertToBoolean ( writeresult == "FAILED" ) ) {
        GraphicsWindow.BrushColor = "Red";
        donestatus = "Could not write to ";
      }
      GraphicsWindow.FontSize = 10;
      // The status line repeats the export folder and file name as they were typed, so it shows
      // exactly the target of the write.
      donetext = Shapes.AddText ( donestatus + exportpath + " as "  + basetexture + ".vmt" );
      Shapes.Move ( donetext, 120, 200 );
    }
    internal static void onbuttonclicked () {
      if ( Primitive.ConvertToBoolean ( Controls.LastClickedButton == phongboost_minus ) ) {
        // Primitive arithmetic treats the box text as a number, so starting from 0 one minus click
        // shows -1 and a plus click after that shows 0 again; nothing limits the range.
        Controls.SetTextBoxText ( phongboost_txtbox , Controls.GetTextBoxText ( phongboost_txtbox ) - 1 );
      } else if ( Primitive.ConvertToBoolean ( Controls.LastClickedButton == phongboost_plus ) ) {
        Controls.SetTextBoxText ( phongboost_txtbox , Controls.GetTextBoxText ( phongboost_txtbox ) + 1 );
      } else if ( Primitive.ConvertToBoolean ( Controls.LastClickedButton == compilebutton ) ) {
        // Compile runs only from this click; typing in the fields alone writes nothing.
        compile ();
      } else if ( Primitive.ConvertToBoolean ( Controls.LastClickedButton == filepath_helpbox ) ) {
        // Each remaining branch shows fixed help text for one field in a message box titled after
        // that field; a click that matches none of the handles does nothing.
        GraphicsWindow.ShowMessage ( "The location of the file, written in the VMT, starting after the Workshop or Usermod file. You MUST use backslashes (\\). This is because Source is kinda weird. Do not add the backslash right at the end, it's added for you." , "VMTmaker FilePath Help" );
      } else if ( Primitive.ConvertToBoolean ( Controls.LastClickedButton == basetexture_helpbox ) ) {
        GraphicsWindow.ShowMessage ( "The basetexture (otherwise known as the diffuse texture) is the colour of the texture. Do not add .vtf, it's added for you. PNG to VTF converters are programs like VTFEdit, go get that if you dont have your textures as .vtf files." , "VMTmaker BaseTexture Help" );
      } else if ( Primitive.ConvertToBoolean ( Controls.LastClickedButton == bumpmap_helpbox ) ) {
        GraphicsWindow.ShowMessage ( "The bumpmap (otherwise known as the normal map) is a funky looking texture which adds an extra level of detail to the texture without the need of more geometry. Do not type .vtf at the end." , "VMTmaker BumpMap Help" );
      } else if ( Primitive.ConvertToBoolean ( Controls.LastClickedButton == phongexponent_helpbox ) ) {
        GraphicsWindow.ShowMessage ( "The phongexponent (otherwise known as roughness map) is a grayscale image that determines which areas of the texture are affected by the phongboost. Do not put .vtf at the end, it is added for you." , "VMTmaker PhongExponent Help" );
      } else if ( Primitive.ConvertToBoolean ( Controls.LastClickedButton == phongboost_helpbox ) ) {
        GraphicsWindow.ShowMessage ( "The phongboost (otherwise known as roughness/specular, but inverted) determines how shiny the texture is. Just a simple number. Type one in or use the plus and minus keys beside it." , "VMTmaker PhongBoost Help" );
      } else if ( Primitive.ConvertToBoolean ( Controls.LastClickedButton == exportpath_helpbox ) ) {
        GraphicsWindow.ShowMessage ( "The location of where you want your file to export to. Only export to existing directories, typing in non-existant ones does not create the directory. You MUST use forward slashes! Backslashes do not work with the export path." , "VMTmaker Export Path Help" );
      }
    }
}
