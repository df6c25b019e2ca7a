/*
 * Names one item's place in the repository; the validator sets the full path to parent folder plus
 * name. Flags record overwriting and creation.
 */
namespace ObdaLor.UI.Models.Data
{
    public class UiNamedResource
    {
        public string NameInRepository { get; set; }
        public string ParentFolderInRepository { get; set; }
        public string FullPathInRepository { get; set; }
        public bool Overwrite { get; set; }
        public bool Created { get; set; }
        public bool RefResourceCreated { get; set; }
    }
}
