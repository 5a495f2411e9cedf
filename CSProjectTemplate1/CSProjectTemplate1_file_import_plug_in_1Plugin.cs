/*
 * Registers four file types as a Rhino import plug-in. When Rhino reads a file, ReadFile maps the
 * file's extension back to that type's position in the list built by AddFileTypes. It then prints
 * that position beside the index Rhino passed in. The constructor stores the single instance in a
 * static property.
 */
using System;
using System.IO;
using Rhino;
using Rhino.Commands;
using Rhino.PlugIns;

namespace CSProjectTemplate1
{
    public class CSProjectTemplate1PlugIn : FileImportPlugIn
    {
        public CSProjectTemplate1PlugIn()
        {
            // The static accessor points to the object that Rhino constructs, so it stays null
            // until Rhino loads the plug-in.
            Instance = this;
        }

        ///<summary>Gets the only instance of the CSProjectTemplate1 plug-in.</summary>
        public static CSProjectTemplate1PlugIn Instance { get; private set; }

        protected override Rhino.PlugIns.FileTypeList AddFileTypes(Rhino.FileIO.FileReadOptions options)
        {
            var rc = new FileTypeList();
            // The order of these entries fixes positions 0 to 3, which ReadFile hard-codes as its
            // expected index.
            rc.AddFileType("More file (*.more)", "more");
            rc.AddFileType("Even more file (*.even)", "even");
            rc.AddFileType("Less file (*.less)", "less");
            rc.AddFileType("My duplicate File (*.dup)", "dup");
            return rc;
        }

        protected override bool ReadFile(string filename, int index, RhinoDoc doc, Rhino.FileIO.FileReadOptions options)
        {
            string ext = Path.GetExtension(filename);
            int expect;
            // Lowercasing makes the match case-insensitive, so "Part.MORE" yields ".more" and
            // expect 0. Any other extension returns false without logging.
            switch (ext.ToLower())
            {
                case ".more":
                    expect = 0;
                    break;
                case ".even":
                    expect = 1;
                    break;
                case ".less":
                    expect = 2;
                    break;
                case ".dup":
                    expect = 3;
                    break;
                default:
                    return false;
            }
            // Both numbers are only printed, not compared, so a mismatched index still returns
            // true.
            RhinoApp.WriteLine(String.Format("PLUGIN-2: {0}: Expected {1}, got {2}", filename, expect, index));
            return true;
        }

        protected override LoadReturnCode OnLoad(ref string errorMessage)
        {
            RhinoApp.WriteLine("Loaded CSProjectTemplate1PlugIn");
            return LoadReturnCode.Success;
        }

        public override PlugInLoadTime LoadTime { get { return PlugInLoadTime.WhenNeeded; } }
    }
}
