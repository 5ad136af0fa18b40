/*
 * Declares a video manager that exposes the native resolution, the current scale and the graphics
 * device, and raises AlterouViewPort.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zalvovo.Engine.Video
{
    public interface IGerenciadorVideo
    {
        int LarguraResolucaoNativa { get; set; }
        int AlturaResolucaoNativa { get; set; }
        Vector2 EscalaAtual { get; }
        GraphicsDevice GraphicsDevice { get; }

        event EventHandler AlterouViewPort;
    }
}
