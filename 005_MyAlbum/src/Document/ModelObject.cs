/*
 * Implements IModelObject with a parameterless constructor, Rollback, Commit and a write-only
 * AutoCommit property, all of whose bodies are empty, so every call returns without effect.
 */
using System.Windows.Forms;
using MyAlbum.Controls;
using MyAlbum.Document;

namespace MyAlbum.Document {
    public class ModelObject : IModelObject {
        public ModelObject() {
            
        }

        #region IModelObject メンバ

        public void Rollback() {
            
        }

        public void Commit() {
            
        }

        public bool AutoCommit {
            set {
                
            }
        }
        #endregion
    }
}
