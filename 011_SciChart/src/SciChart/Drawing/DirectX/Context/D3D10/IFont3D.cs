using SharpDX;
using SharpDX.Direct3D9;

namespace SciChart.Drawing.DirectX.Context.D3D10
{
	/// <summary>
	/// Defines an interface for working with 3D Fonts
	/// </summary>
	public interface IFont3D
	{
		/// <summary>
		/// Renders the specified text
		/// </summary>
		/// <param name="iScreenX">The screen x location</param>
		/// <param name="iScreenY">The screen y location</param>
		/// <param name="text">The text.</param>
		/// <param name="color">The color.</param>
		void RenderText(int iScreenX, int iScreenY, string text, Color color);

		/// <summary>
		/// Renders the specified text
		/// </summary>
		/// <param name="sprite">The sprite.</param>
		/// <param name="text">The text.</param>
		/// <param name="color">The color.</param>
		void RenderText(Sprite sprite, string text, Color color);

		/// <summary>
		/// Gets a value indicating whether this <see cref="IFont3D"/> is disposed.
		/// </summary>
		/// 
		/// <value>
		///   <c>true</c> if disposed; otherwise, <c>false</c>.
		/// </value>		
		bool Disposed { get; }

		/// <summary>
		/// Releases the resources held by the font
		/// </summary>
		void Dispose();

		/// <summary>
		/// Gets the size of the font
		/// </summary>
		int Size { get; }
	}
}
