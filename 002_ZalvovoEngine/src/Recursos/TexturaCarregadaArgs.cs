/*
 * Event data carrying the texture that GerenciadorRecursos loaded or announced to
 * CarregouNovaTextura handlers.
 */
using System;
using Microsoft.Xna.Framework.Graphics;

namespace Zalvovo.Engine.Recursos
{
    public class TexturaCarregadaArgs : EventArgs
    {
        public Texture2D Textura { get; private set; }

        public TexturaCarregadaArgs(Texture2D textura)
        {
            Textura = textura;
        }
    }
}
