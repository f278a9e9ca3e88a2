/*
 * Checks the Java code produced from .bbfx screen XML by FieldGenerationTemplate, and how
 * CodeGenerationService handles a project in which one file fails. The Transform helper writes the
 * XML as Main.bbfx in a fresh temporary folder, points the template at it with an output path
 * under Output and view, and returns the generated text, in which the tests look for expected
 * statements. The last test writes a project file by hand and waits for the service's completion
 * callback.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using BBInterfaceNET.RuntimeTemplates;
using BBInterfaceNET.Services;
using Xunit;

namespace BBInterfaceNET.Tests
{
    /// <summary>
    /// The rules by which a saved screen becomes a Java class, and the generator's handling of a
    /// project whose files do not all read.
    /// </summary>
    public class GeneratorTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "generator" + Guid.NewGuid().ToString("N"));

        public GeneratorTests()
        {
            Directory.CreateDirectory(root);
        }

        public void Dispose()
        {
            // Recursive delete removes the written screens and any generated output.
            Directory.Delete(root, true);
        }

        private string Transform(string screenXml)
        {
            string source = Path.Combine(root, "Main.bbfx");
            File.WriteAllText(source, screenXml);
            var template = new FieldGenerationTemplate();
            template.SourceFilePath = source;
            // Nested two-argument Combine calls build root, Output, view, Main.java.
            template.OutputPath = Path.Combine(Path.Combine(Path.Combine(root, "Output"), "view"), "Main.java");
            return template.TransformText();
        }

        [Fact]
        public void ScreenStructureBecomesConstructionCode()
        {
            // The screen turns vertical scrolling off and holds a title, a nested manager, a
            // button with GenerateMember false and a named public checkbox.
            string code = Transform(
                "<MainScreen VerticalScroll=\"false\">" +
                "<Title><LabelField Text=\"Caption\" /></Title>" +
                "<VerticalFieldManager><EditField Label=\"Name: \" /></VerticalFieldManager>" +
                "<ButtonField GenerateMember=\"false\" Label=\"Go\" />" +
                "<CheckboxField Name=\"agree\" Visibility=\"Public\" Checked=\"true\" />" +
                "</MainScreen>");

            // VerticalScroll false is expected to become the NO_VERTICAL_SCROLL style passed to
            // the super constructor.
            Assert.Contains("super(Manager.NO_VERTICAL_SCROLL);", code);
            Assert.Contains("this.setTitle(labelField1);", code);
            // A child is added to its parent manager, and the manager in turn to the screen
            // through this.add.
            Assert.Contains("verticalFieldManager1.add(editField1);", code);
            Assert.Contains("this.add(verticalFieldManager1);", code);
            // A field without a member is declared where it is built.
            Assert.Contains("ButtonField buttonField1 = new ButtonField();", code);
            // With GenerateMember false no field is declared, so no private ButtonField line may
            // appear.
            Assert.DoesNotContain("private ButtonField", code);
            // Name and Visibility set the member's name and access; unnamed fields get the
            // lower-cased type name with a count, as editField1 shows.
            Assert.Contains("public CheckboxField agree;", code);
            Assert.Contains("agree.setChecked(true);", code);
            Assert.Contains("private EditField editField1;", code);
        }

        [Fact]
        public void ChoicesUnnamedFieldsGaugeLabelsAndButtonFlagsBecomeValidCode()
        {
            string code = Transform(
                "<MainScreen>" +
                "<ObjectChoiceField><Choice Value=\"A\" /><Choice Value=\"B\" /></ObjectChoiceField>" +
                "<ButtonField GenerateMember=\"false\" /><ButtonField Editable=\"false\" />" +
                "<GaugeField />" +
                "</MainScreen>");

            // Choices are values of their field, not fields.
            Assert.DoesNotContain("choice1", code);
            Assert.Contains("objectChoiceField1.setChoices(choices);", code);
            // The second button is declared under the name its initialization uses.
            Assert.Contains("private ButtonField buttonField2;", code);
            // The button without a member took the number 1, so numbering counts every
            // ButtonField, member or not.
            Assert.Contains("buttonField2.setEditable(false);", code);
            // A GaugeField with no attributes is expected to be reset with a null label, a range
            // of 0 to 100 and a value of 0.
            Assert.Contains("gaugeField1.reset(null, 0, 100, 0);", code);
        }

        [Fact]
        public void FontsAndBackgroundsAreSetOnTheirFields()
        {
            string code = Transform(
                "<MainScreen>" +
                "<Background><SolidColorBackground Color=\"#FF00FF00\" /></Background>" +
                "<LabelField Name=\"caption\"><Font Size=\"12\" Style=\"Bold\" />" +
                "<Background><LinearGradientBackground Color1=\"#FF000000\" Color2=\"#FFFFFFFF\" Orientation=\"Vertical\" /></Background>" +
                "</LabelField>" +
                "</MainScreen>");

            // A screen's own background goes on its main manager, and the color attribute
            // #FF00FF00 appears as the Java literal 0xFF00FF00.
            Assert.Contains("this.getMainManager().setBackground(BackgroundFactory.createSolidBackground(0xFF00FF00));", code);
            Assert.Contains("caption.setFont(Font.getDefault().derive(Font.BOLD, 12));", code);
            // For a Vertical orientation the expected arguments repeat Color1 twice and then
            // Color2 twice.
            Assert.Contains("caption.setBackground(BackgroundFactory.createLinearGradientBackground(0xFF000000, 0xFF000000, 0xFFFFFFFF, 0xFFFFFFFF));", code);
            // Using a background also adds the import of the decor package.
            Assert.Contains("import net.rim.device.api.ui.decor.*;", code);
        }

        [Fact]
        public void AFileThatFailsLeavesTheOthersAndEndsOnce()
        {
            // The project lists a broken screen, a PNG and a good screen in that order, so the
            // good one is processed after the failure.
            new XElement("project", new XElement("files",
                new XElement("file", new XAttribute("name", "\\Broken.bbfx")),
                new XElement("file", new XAttribute("name", "\\logo.png")),
                new XElement("file", new XAttribute("name", "\\Good.bbfx")))).Save(Path.Combine(root, "Demo.bbpx"));
            // An unclosed root element makes this file fail to parse as XML.
            File.WriteAllText(Path.Combine(root, "Broken.bbfx"), "<MainScreen>");
            File.WriteAllText(Path.Combine(root, "Good.bbfx"), "<MainScreen />");
            string outputDir = Path.Combine(root, "Output");
            int calls = 0;

            // The test waits for the callback rather than assuming the work is done when
            // GenerateCode returns; Interlocked keeps the count correct if the callback runs on
            // another thread.
            new CodeGenerationService().GenerateCode(root, "Demo.bbpx", outputDir, () => Interlocked.Increment(ref calls));

            // Waits up to 10 seconds for the first completion, then 100 milliseconds more so that
            // a second call would show in the check for exactly 1.
            Assert.True(SpinWait.SpinUntil(() => calls > 0, 10000));
            Thread.Sleep(100);
            Assert.Equal(1, calls);
            // Only the good screen gets a Java file; the broken one and the PNG get none.
            Assert.True(File.Exists(Path.Combine(outputDir, "view", "Good.java")));
            Assert.False(File.Exists(Path.Combine(outputDir, "view", "Broken.java")));
            Assert.False(File.Exists(Path.Combine(outputDir, "view", "logo.java")));
        }
    }
}
