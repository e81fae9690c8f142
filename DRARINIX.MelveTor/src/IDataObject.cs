using System.Xml;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// IDataObject class holds the methods that are inherited by the DRARINIXDataObject.  
    /// </summary>
    public interface IDataObject
    {
        /// <summary>
        /// Saves the DRARINIXDataObject to the specified folder.
        /// </summary>
        /// <param name="FolderPath">Folder where the DRARINIXDataObject should be saved.</param>
        /// <param name="Id">Id reference.</param>
        /// <returns>Returns <c>True</c> if successful; <c>False</c> if unsuccessful.</returns>
        bool Save(string FolderPath, ref int Id);
        /// <summary>
        /// This Method Returns The Clone
        /// </summary>
        /// <param name="ParentFileNode">Reference to the parent FileItemNode class.</param>
        /// <returns>Returns The Cloned DRARINIXDataObjects</returns>
        DRARINIXDataObjects CloneDataObject(FileItemNode ParentFileNode);

        /// <summary>
        /// Builds the XML node for this data object inside the given document; nextvalue is passed
        /// through as supplied.
        /// </summary>
        XmlNode CreateESDataNode(XmlDocument detailinfoDoc, int nextvalue);
        /// <summary>
        /// Takes an XML node that holds this object's data.
        /// </summary>
        void SetEsDataXMLNode(XmlNode esDataNode);
    }
}
