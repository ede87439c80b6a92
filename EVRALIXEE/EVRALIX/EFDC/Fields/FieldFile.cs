/*
 * Keeps a lowercased file path together with a flag choosing binary (.bin) or ASCII (.inp)
 * storage, and rebuilds the path when that flag flips. The flag starts as Binary; SwitchFileType
 * toggles it and then rewrites the path's extension through buildFilePath.
 */
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EFDC.Fields
{
    public class FieldFile
    {
        //Typeflag is used to determine wether to use Ascii or Binary files
        private FieldFileType _TypeFlag;
        private string _CurrentFilePath;
        private string _FileName;


        public string CurrentFilePath
        {
            get => _CurrentFilePath;

            // Lowercasing on every assignment lets the extension checks in GetFileTypeFromPath
            // also match ".BIN" or ".INP".
            private set => _CurrentFilePath = value.ToLower();
        }
        public string FileName { get => _FileName; private set => _FileName = value; }

        public FieldFile(string path)
        {
            // A null path is kept as null here rather than rejected.
            _CurrentFilePath = path?.ToLower();
            _TypeFlag = FieldFileType.Binary;
        }
        public int getFileFlag()
        {
            return (int)_TypeFlag;
        }
        public void setFileType(int flag)
        {
            // Any int is cast without a range check; getFileExtension treats every value except
            // Ascii as ".bin".
            _TypeFlag = (FieldFileType)flag;
        }
        public string buildFilePath()
        {
            return
                Path.Combine(Path.GetDirectoryName(CurrentFilePath),
                Path.GetFileNameWithoutExtension(CurrentFilePath) +
                getFileExtension());
        }
        public FieldFileType GetFileTypeFromPath()
        {
            string filepath = CurrentFilePath;

            // Relative paths give NotUsed even with a matching extension.
            if (Path.IsPathRooted(filepath) == true)
            {
                //Check to see if the path is correct for a bin file
                if (Path.GetExtension(filepath) == ".bin")
                {
                    return FieldFileType.Binary;
                }

                //Check to see if the path is correct for an ACSII file
                if (Path.GetExtension(filepath) == ".inp")
                {
                    return FieldFileType.Ascii;
                }
            }

            return FieldFileType.NotUsed;
        }
        public string getFileExtension()
        {
            if (_TypeFlag == FieldFileType.Ascii)
            {
                return ".inp";
            }

            return ".bin";
        }



        public void SwitchFileType()
        {
            if (_TypeFlag == FieldFileType.Binary)
            {
                _TypeFlag = FieldFileType.Ascii;
            }
            else
            {
                _TypeFlag = FieldFileType.Binary;
            }

            // Runs after the flag changes, so "c:\d\x.bin" under Binary becomes "c:\d\x.inp" under
            // Ascii.
            CurrentFilePath = buildFilePath();
        }
    }
}
