/*
 * Holds one file extension string, the item the serializable extension collection stores.
 */
using System;

namespace SendToClipboardWin.FileManagement
{
    [Serializable()]
    public class FileExtension
    {
        public string Extension;
    }
}
