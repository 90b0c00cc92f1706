namespace FolderMasterAddIn
{
    /// <summary>
    /// Badly named, since it saves old and new id, but not to-be-replaced ids.
    /// This struct is referenced in collections so the identity of the collection
    /// elements shouldn't be changed.
    /// </summary>
    public struct ReplaceIDs
    {
        /// <summary>
        /// When a command's result gives a folder a new id, kept commands replace IdOld with IdNew.
        /// </summary>
        public string IdOld;
        public string IdNew;
    }
}
