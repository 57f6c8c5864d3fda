/*
 * Signature for handlers receiving MovablePictureBoxMoveEventArgs when a box moves.
 */
namespace ElleTra
{
	public delegate void MovablePictureBoxMovingEventHandler(object sender, MovablePictureBoxMoveEventArgs e);
}
