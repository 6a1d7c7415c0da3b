/*
 * Declares the handler signature that receives thumbnail image event arguments.
 */
using System.Windows.Forms;

namespace FormBuilder
{
   public delegate void ThumbnailImageEventHandler(object sender, ThumbnailImageEventArgs e);
}
