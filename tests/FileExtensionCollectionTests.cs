using System;
using System.Collections;
using Xunit;

using SendToClipboardWin.FileManagement;

namespace SendToClipboardWin.Tests
{
    /// <summary>
    /// The rules of the typed list that the settings file is read into.
    /// </summary>
    public class FileExtensionCollectionTests
    {
        // Every way in refuses null and any type but FileExtension, so the list never mixes types.
        [Fact]
        public void RefusesNullAndForeignItems()
        {
            FileExtensionCollection aryExtensions = new FileExtensionCollection();
            IList objList = aryExtensions;
            aryExtensions.Add(new FileExtension());

            Assert.Throws<ArgumentNullException>(() => aryExtensions.Add(null));
            Assert.Throws<ArgumentNullException>(() => aryExtensions.Insert(0, null));
            Assert.Throws<ArgumentNullException>(() => aryExtensions[0] = null);
            Assert.Throws<ArgumentNullException>(() => objList.Add(null));
            Assert.Throws<ArgumentNullException>(() => objList.Insert(0, null));
            Assert.Throws<ArgumentNullException>(() => objList[0] = null);

            Assert.Equal("value", Assert.Throws<ArgumentException>(() => objList.Add("TXT")).ParamName);
            Assert.Throws<ArgumentException>(() => objList.Insert(0, "TXT"));
            Assert.Throws<ArgumentException>(() => objList[0] = "TXT");
            // Throws matches the exact type, so an ArgumentNullException here fails.
            Assert.Throws<ArgumentException>(() => objList.Remove("TXT"));
            Assert.Single(aryExtensions);
        }

        // Lookups answer "absent" for null and foreign values instead of throwing, and
        // ExtenstionExists matches the stored text exactly.
        [Fact]
        public void LooksUpWithoutThrowing()
        {
            FileExtensionCollection aryExtensions = new FileExtensionCollection();
            IList objList = aryExtensions;
            FileExtension txtExt = new FileExtension();
            txtExt.Extension = "TXT";
            aryExtensions.Add(txtExt);

            Assert.False(aryExtensions.Contains(null));
            Assert.False(objList.Contains(null));
            Assert.False(objList.Contains("TXT"));
            Assert.Equal(-1, aryExtensions.IndexOf(null));
            Assert.Equal(-1, objList.IndexOf(null));
            Assert.Equal(-1, objList.IndexOf("TXT"));

            Assert.True(aryExtensions.ExtenstionExists("TXT"));
            Assert.False(aryExtensions.ExtenstionExists("txt"));
            Assert.False(aryExtensions.ExtenstionExists(".TXT"));
        }
    }
}
