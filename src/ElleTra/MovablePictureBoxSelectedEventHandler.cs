/*
 * Signature for handlers receiving MovablePictureBoxSelectionEventArgs on selection.
 */
namespace ElleTra
{
	public delegate void MovablePictureBoxSelectedEventHandler(object sender, MovablePictureBoxSelectionEventArgs e);
}
