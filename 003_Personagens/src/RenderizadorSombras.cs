/*
 * Draws a projected, tinted copy of an entity's current animation frame as a shadow for each light
 * source, using one textured quad drawn through BasicEffect. Renderizar loops over the lights and
 * then the back, middle and front planes. For each non-empty keyframe, ConfigurarVertices rebuilds
 * the shared four-vertex buffer through a fixed chain of steps, and RenderizarQuadroChaveAnimacao
 * sets device state and draws two triangles. FonteLuz.DeForaParaDentro picks the shape: when false
 * the quad is moved down and flipped upside down, and when true it stays upright with its top edge
 * skewed and widened. Initialize must run before any render call.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.Video;
using Zalvovo.TrafMinimal.New;
using RectangleF = System.Drawing.RectangleF;

namespace Zalvovo.TrafMinimal
{
    public class RenderizadorSombras : IServico
    {
        /// <summary>
        /// Names the field of the texture rectangle that absorbs the pixels trimmed by
        /// ApararExcedenteVertical.
        /// </summary>
        private enum PropriedadeParaApararRetanguloTextura
        {
            X,
            Y,
            Width,
            Height
        }

        /// <summary>
        /// Fixed slots for the four quad corners. Several steps swap whole vertices between slots,
        /// so after a swap a slot's name no longer says where its position is on screen.
        /// ConfigurarCoordenadasDeTexturaDosVertices still assigns texture corners by slot name.
        /// </summary>
        private const int LeftTopIndex = 0;
        private const int RightTopIndex = 1;
        private const int RightBottomIndex = 2;
        private const int LeftBottomIndex = 3;
        private Camera camera;
        private GraphicsDevice graphicsDevice;
        /// <summary>
        /// One reused buffer. Each draw overwrites the positions, colors and texture coordinates of
        /// all four vertices before using them.
        /// </summary>
        private VertexPositionColorTexture[] vertexPositionColorTextureData;
        private short[] indexDataTriangulos;
        private BasicEffect basicEffect;
        /// <summary>
        /// Rebuilt on every draw from the current viewport size.
        /// </summary>
        private Matrix matrizProjecao;

        public void Initialize()
        {
            graphicsDevice = Servicos.Get<GraphicsDevice>();
            camera = Servicos.Get<Camera>();

            basicEffect = new BasicEffect(graphicsDevice);


            // Two triangles, (LT, RB, LB) and (LT, RT, RB), share the left-top to right-bottom
            // diagonal and together cover the quad.
            this.indexDataTriangulos = new short[6]
            {
                LeftTopIndex,
                RightBottomIndex,
                LeftBottomIndex,
                LeftTopIndex,
                RightTopIndex,

                RightBottomIndex,
            };
            vertexPositionColorTextureData = new VertexPositionColorTexture[] {
                new VertexPositionColorTexture(), // Left Top
                new VertexPositionColorTexture(), // Right Top
                new VertexPositionColorTexture(), // Right Bottom
                new VertexPositionColorTexture(), // Left Bottom
            };
        }

        /// <summary>
        /// Nothing is drawn when there is no current animation or the light list is empty. Each
        /// light gets its own shadow of all three planes, drawn back, middle, front.
        /// </summary>
        public void Renderizar(Entidade entidade, List<FonteLuz> fontesLuz, int alturaChao)
        {
            var animacao = entidade.Sprite.ControladorAnimacoes.AnimacaoAtual;
            if (animacao == null) return;
            foreach (var fonteLuz in fontesLuz)
            {
                RenderizarPlanoAnimacao(animacao.PlanoTras, entidade, fonteLuz, alturaChao);
                RenderizarPlanoAnimacao(animacao.PlanoMeio, entidade, fonteLuz, alturaChao);
                RenderizarPlanoAnimacao(animacao.PlanoFrente, entidade, fonteLuz, alturaChao);
            }
        }

        public void RenderizarPlanoAnimacao(PlanoAnimacao plano, Entidade entidade, FonteLuz fonteLuz, int alturaChao)
        {
            // Every layer uses the sprite's current frame. Layers with no keyframe at that frame,
            // or an empty one, are skipped.
            foreach (CamadaAnimacao camada in plano.Camadas)
            {
                var quadroChave = camada.QuadroChavePorFrame(entidade.Sprite.ControladorAnimacoes.FrameAtual);
                if (quadroChave != null && !quadroChave.EstaVazio)
                {
                    RenderizarQuadroChaveAnimacao(quadroChave, entidade, fonteLuz, alturaChao);
                }
            }
        }

        private void RenderizarQuadroChaveAnimacao(QuadroChaveAnimacao quadroChave, Entidade entidade, FonteLuz fonteLuz,
            int alturaChao)
        {
            ConfigurarVertices(quadroChave, entidade, fonteLuz, alturaChao);

            // Culling is turned off because the vertex swaps can reverse the winding of the
            // triangles, and back-face culling would drop them.
            graphicsDevice.RasterizerState = RasterizerState.CullNone;
            graphicsDevice.SamplerStates[0] = fonteLuz.SamplerState;

            // Maps x from 0 to the viewport width and y from 0 at the top to the viewport height
            // at the bottom. Vertex positions are therefore pixels with y growing downward, after
            // camera.Matriz is applied as the view.
            matrizProjecao = Matrix.CreateOrthographicOffCenter(0, graphicsDevice.Viewport.Width,
                graphicsDevice.Viewport.Height, 0, 0, 1);
            // BasicEffect multiplies vertex color with the texture, and NonPremultiplied blending
            // lets that alpha fade the shadow.
            graphicsDevice.BlendState = BlendState.NonPremultiplied;
            basicEffect.Texture = quadroChave.Celula.SpriteSheet.Textura;
            basicEffect.Projection = matrizProjecao;
            basicEffect.View = camera.Matriz;
            basicEffect.VertexColorEnabled = true;
            basicEffect.TextureEnabled = true;

            basicEffect.CurrentTechnique.Passes[0].Apply();
            graphicsDevice.DrawUserIndexedPrimitives(
                PrimitiveType.TriangleList,
                vertexPositionColorTextureData,
                0, // vertex buffer offset to add to each element of the index buffer
                4, // number of vertices to draw
                indexDataTriangulos,
                0, // first index element to read
                2 // number of triangles to draw
                );
        }

        /// <summary>
        /// The order matters. Positions are built and moved while slot names still match screen
        /// corners. Colors are set before the swaps, so they travel with their positions. Texture
        /// coordinates come last and are assigned by slot, so the swaps decide which texture corner
        /// lands at each position.
        /// </summary>
        private void ConfigurarVertices(
            QuadroChaveAnimacao quadroChave,
            Entidade entidade,
            FonteLuz fonteLuz,
            int alturaChao)
        {
            var espelhamentoFinal = quadroChave.TipoEspelhamento.ObterEspelhamentoFinal(quadroChave.TipoRotacao,
                entidade.ViradoParaDireita);

            var retanguloAreaSombra = new Rectangle(
                (int)entidade.Posicao.X,
                (int)entidade.Posicao.Y,
                quadroChave.Celula.Superficie.Width,
                quadroChave.Celula.Superficie.Height
                );

            retanguloAreaSombra = retanguloAreaSombra.TransformarRetangulo(
                quadroChave.OrigemFinal,
                espelhamentoFinal,
                quadroChave.TipoRotacao,
                entidade.ViradoParaDireita);

            ConstruirVertices(retanguloAreaSombra);

            DeslocarVerticesVerticalmentePelaDirecaoDaLuz(retanguloAreaSombra, fonteLuz);

            PosicionarSombraVerticalmenteNoPontoDeOrigem(quadroChave, fonteLuz, retanguloAreaSombra);

            DeslocarVerticesPelaPosicaoDaLuz(entidade, retanguloAreaSombra, fonteLuz, quadroChave);

            AplicarAfunilamento(fonteLuz);

            DeslocarVerticesVerticalmentePelaAlturaDoChao(entidade, alturaChao, fonteLuz);

            ConfigurarCoresDosVertices(fonteLuz);

            // This runs before EspelharVerticesPelaDirecaoDaLuz because it reads the top slots,
            // which that step swaps. The returned pixel count is reused to trim the texture.
            var excesso = ApararExcedenteVertical(entidade, fonteLuz);

            EspelharVerticesPelaDirecaoDaLuz(fonteLuz);

            AplicarRotacaoNosVertices(quadroChave);

            InverterVerticesPeloEspelhamento(espelhamentoFinal);

            ConfigurarCoordenadasDeTexturaDosVertices(quadroChave, espelhamentoFinal, excesso);
        }

        /// <summary>
        /// Used only for the flipped shape. If the quad's upper edge lies above the entity's Y, the
        /// top vertices move down and the bottom vertices move up by that difference. Example:
        /// entity Y 350 and top 340 give 10, so the quad loses 20 pixels of height and 10 is
        /// returned. Otherwise 0 is returned.
        /// </summary>
        private float ApararExcedenteVertical(Entidade entidade, FonteLuz fonteLuz)
        {
            if (fonteLuz.DeForaParaDentro) return 0f;

            var alturaExcedente = entidade.Posicao.Y - vertexPositionColorTextureData[LeftTopIndex].Position.Y;
            if (alturaExcedente <= 0f) return 0f;

            vertexPositionColorTextureData[LeftTopIndex].Position.Y += alturaExcedente;
            vertexPositionColorTextureData[RightTopIndex].Position.Y += alturaExcedente;
            vertexPositionColorTextureData[LeftBottomIndex].Position.Y -= alturaExcedente;
            vertexPositionColorTextureData[RightBottomIndex].Position.Y -= alturaExcedente;
            return alturaExcedente;
        }

        /// <summary>
        /// Used only for the flipped shape. Example: height 100 and OrigemFinal.Y 90 give (100 −
        /// 90) × 2 = 20. After the earlier downward shift of 100, the quad sits 80 pixels below
        /// where ConstruirVertices placed it.
        /// </summary>
        private void PosicionarSombraVerticalmenteNoPontoDeOrigem(
            QuadroChaveAnimacao quadroChave,
            FonteLuz fonteLuz,
            Rectangle retanguloAreaSombra)
        {
            if (fonteLuz.DeForaParaDentro) return;

            var distanciaOrigemBaseInvertida =
                (retanguloAreaSombra.Height - quadroChave.OrigemFinal.Y) * 2;

            vertexPositionColorTextureData[LeftTopIndex].Position.Y -= distanciaOrigemBaseInvertida;

            vertexPositionColorTextureData[RightTopIndex].Position.Y -= distanciaOrigemBaseInvertida;

            vertexPositionColorTextureData[LeftBottomIndex].Position.Y -= distanciaOrigemBaseInvertida;

            vertexPositionColorTextureData[RightBottomIndex].Position.Y -= distanciaOrigemBaseInvertida;
        }

        /// <summary>
        /// Widens the edge that DeslocarVerticesPelaPosicaoDaLuz moves: the top edge when
        /// DeForaParaDentro, the bottom edge otherwise. It moves PixelsAfunilamento out on each
        /// side, so that edge ends up 2 × PixelsAfunilamento wider.
        /// </summary>
        private void AplicarAfunilamento(FonteLuz fonteLuz)
        {
            if (fonteLuz.DeForaParaDentro)
            {
                vertexPositionColorTextureData[LeftTopIndex].Position.X -= fonteLuz.PixelsAfunilamento;
                vertexPositionColorTextureData[RightTopIndex].Position.X += fonteLuz.PixelsAfunilamento;
                return;
            }

            vertexPositionColorTextureData[LeftBottomIndex].Position.X -= fonteLuz.PixelsAfunilamento;
            vertexPositionColorTextureData[RightBottomIndex].Position.X += fonteLuz.PixelsAfunilamento;
        }

        /// <summary>
        /// With y growing downward, an entity above the floor has Y less than alturaChao, which
        /// gives a positive shift and moves the quad down. Example: floor 400 and Y 350 give 50.
        /// That is doubled to 100 for the flipped shape, as a mirror puts a point 50 above the
        /// floor 50 below it. It is halved to 25 when DeForaParaDentro.
        /// </summary>
        private void DeslocarVerticesVerticalmentePelaAlturaDoChao(Entidade entidade, int alturaChao,
            FonteLuz fonteLuz)
        {
            if (entidade.Posicao.Y == alturaChao) return;

            var deslocamentoV = alturaChao - entidade.Posicao.Y;

            if (fonteLuz.DeForaParaDentro)
                deslocamentoV /= 2;
            else
                deslocamentoV *= 2;

            vertexPositionColorTextureData[LeftTopIndex].Position.Y += deslocamentoV;

            vertexPositionColorTextureData[RightTopIndex].Position.Y += deslocamentoV;

            vertexPositionColorTextureData[LeftBottomIndex].Position.Y += deslocamentoV;

            vertexPositionColorTextureData[RightBottomIndex].Position.Y += deslocamentoV;
        }

        /// <summary>
        /// Used only for the flipped shape. Moves the whole quad down by its own height, so it
        /// starts just under the rectangle it was built from.
        /// </summary>
        private void DeslocarVerticesVerticalmentePelaDirecaoDaLuz(Rectangle retanguloAreaSombra, FonteLuz fonteLuz)
        {
            if (fonteLuz.DeForaParaDentro) return;

            vertexPositionColorTextureData[LeftTopIndex].Position.Y += retanguloAreaSombra.Height;

            vertexPositionColorTextureData[RightTopIndex].Position.Y += retanguloAreaSombra.Height;

            vertexPositionColorTextureData[LeftBottomIndex].Position.Y += retanguloAreaSombra.Height;

            vertexPositionColorTextureData[RightBottomIndex].Position.Y += retanguloAreaSombra.Height;
        }

        /// <summary>
        /// Swaps rows for FlipVertically and columns for FlipHorizontally, and both when both flags
        /// are set. The set of positions stays the same, but texture corners are assigned by slot
        /// later, so the image drawn inside the quad is mirrored.
        /// </summary>
        private void InverterVerticesPeloEspelhamento(SpriteEffects espelhamentoFinal)
        {
            if (espelhamentoFinal.PossuiFlag(SpriteEffects.FlipVertically))
            {
                var vertexAux = vertexPositionColorTextureData[LeftTopIndex];
                vertexPositionColorTextureData[LeftTopIndex] = vertexPositionColorTextureData[LeftBottomIndex];
                vertexPositionColorTextureData[LeftBottomIndex] = vertexAux;
                vertexAux = vertexPositionColorTextureData[RightTopIndex];
                vertexPositionColorTextureData[RightTopIndex] = vertexPositionColorTextureData[RightBottomIndex];
                vertexPositionColorTextureData[RightBottomIndex] = vertexAux;
            }

            if (espelhamentoFinal.PossuiFlag(SpriteEffects.FlipHorizontally))
            {
                var vertexAux = vertexPositionColorTextureData[LeftTopIndex];
                vertexPositionColorTextureData[LeftTopIndex] = vertexPositionColorTextureData[RightTopIndex];
                vertexPositionColorTextureData[RightTopIndex] = vertexAux;
                vertexAux = vertexPositionColorTextureData[LeftBottomIndex];
                vertexPositionColorTextureData[LeftBottomIndex] = vertexPositionColorTextureData[RightBottomIndex];
                vertexPositionColorTextureData[RightBottomIndex] = vertexAux;
            }
        }

        /// <summary>
        /// Cycles the four vertices one slot for AntiHoraria90 and one slot the opposite way for
        /// Horaria90. Texture corners are assigned by slot afterwards, so the image turns a quarter
        /// while the outline stays put. Other rotations leave the slots unchanged.
        /// </summary>
        private void AplicarRotacaoNosVertices(QuadroChaveAnimacao quadroChave)
        {
            if (quadroChave.TipoRotacao == TipoRotacao.AntiHoraria90)
            {
                var vertexAux = vertexPositionColorTextureData[LeftTopIndex];
                vertexPositionColorTextureData[LeftTopIndex] = vertexPositionColorTextureData[RightTopIndex];
                vertexPositionColorTextureData[RightTopIndex] = vertexPositionColorTextureData[RightBottomIndex];
                vertexPositionColorTextureData[RightBottomIndex] = vertexPositionColorTextureData[LeftBottomIndex];
                vertexPositionColorTextureData[LeftBottomIndex] = vertexAux;
            }
            else if (quadroChave.TipoRotacao == TipoRotacao.Horaria90)
            {
                var vertexAux = vertexPositionColorTextureData[LeftTopIndex];
                vertexPositionColorTextureData[LeftTopIndex] = vertexPositionColorTextureData[LeftBottomIndex];
                vertexPositionColorTextureData[LeftBottomIndex] = vertexPositionColorTextureData[RightBottomIndex];
                vertexPositionColorTextureData[RightBottomIndex] = vertexPositionColorTextureData[RightTopIndex];
                vertexPositionColorTextureData[RightTopIndex] = vertexAux;
            }
        }

        private void ConstruirVertices(Rectangle retanguloAreaSombra)
        {
            vertexPositionColorTextureData[LeftTopIndex].Position = new Vector3(
                    retanguloAreaSombra.Left,
                    retanguloAreaSombra.Top - 1,
                    0);
            vertexPositionColorTextureData[RightTopIndex].Position = new Vector3(
                    retanguloAreaSombra.Right,
                    retanguloAreaSombra.Top - 1,
                    0);
            vertexPositionColorTextureData[RightBottomIndex].Position = new Vector3(
                    retanguloAreaSombra.Right,
                    retanguloAreaSombra.Bottom,
                    0);
            vertexPositionColorTextureData[LeftBottomIndex].Position = new Vector3(
                    retanguloAreaSombra.Left,
                    retanguloAreaSombra.Bottom,
                    0);
        }

        /// <summary>
        /// Swaps the top and bottom pairs after colors are set, so each color stays with its
        /// position. Texture coordinates are assigned by slot later, so the image is drawn upside
        /// down, and this produces the flipped shape.
        /// </summary>
        private void EspelharVerticesPelaDirecaoDaLuz(FonteLuz fonteLuz)
        {
            //De dentro para fora
            if (fonteLuz.DeForaParaDentro) return;

            var vertexAux = vertexPositionColorTextureData[LeftTopIndex];
            vertexPositionColorTextureData[LeftTopIndex] = vertexPositionColorTextureData[LeftBottomIndex];
            vertexPositionColorTextureData[LeftBottomIndex] = vertexAux;
            vertexAux = vertexPositionColorTextureData[RightTopIndex];
            vertexPositionColorTextureData[RightTopIndex] = vertexPositionColorTextureData[RightBottomIndex];
            vertexPositionColorTextureData[RightBottomIndex] = vertexAux;
        }

        /// <summary>
        /// Skews the far edge toward or away from the light. Horizontally, (entity X − light X) ×
        /// FatorProjecao ÷ 10 is used as degrees and clamped to ±89 so the tangent stays finite.
        /// Example: 200 × 1 ÷ 10 = 20°, and tan 20° × height 100 ≈ 36 pixels. Vertically it does
        /// the same with Y, clamped to ±(40 × OrigemFinal.Y ÷ height), which is 36° for origin 90
        /// and height 100. The vertical tangent is scaled by OrigemFinal.Y.
        /// </summary>
        private void DeslocarVerticesPelaPosicaoDaLuz(Entidade entidade, Rectangle retanguloAreaSombra,
            FonteLuz fonteLuz, QuadroChaveAnimacao quadroChave)
        {
            var distanciaHorizontalDaFonteLuz = (entidade.Posicao.X - fonteLuz.Posicao.X) * fonteLuz.FatorProjecao;

            var anguloFontePermitido = MathHelper.Clamp(distanciaHorizontalDaFonteLuz / 10, -89, 89);

            var tangenteHorizontal = (float)(System.Math.Tan(MathHelper.ToRadians(anguloFontePermitido))
                                             * retanguloAreaSombra.Height);

            var distanciaVerticalDaFonteLuz = (entidade.Posicao.Y - fonteLuz.Posicao.Y) * fonteLuz.FatorProjecao;

            var anguloVerticalMaximo =
                40f * quadroChave.OrigemFinal.Y / retanguloAreaSombra.Height;

            var anguloVerticalFontePermitido = MathHelper.Clamp(distanciaVerticalDaFonteLuz / 10, -anguloVerticalMaximo,
                anguloVerticalMaximo);

            var tangenteVertical = (float)(System.Math.Tan(MathHelper.ToRadians(anguloVerticalFontePermitido)) *
                                           quadroChave.OrigemFinal.Y);

            // Moves the top pair when DeForaParaDentro. Otherwise it moves the bottom pair, which
            // EspelharVerticesPelaDirecaoDaLuz later swaps into the top slots.
            if (fonteLuz.DeForaParaDentro)
            {
                vertexPositionColorTextureData[LeftTopIndex].Position.X += tangenteHorizontal;

                vertexPositionColorTextureData[RightTopIndex].Position.X += tangenteHorizontal;

                vertexPositionColorTextureData[LeftTopIndex].Position.Y += tangenteVertical;

                vertexPositionColorTextureData[RightTopIndex].Position.Y += tangenteVertical;
                return;
            }

            vertexPositionColorTextureData[LeftBottomIndex].Position.X += tangenteHorizontal;

            vertexPositionColorTextureData[RightBottomIndex].Position.X += tangenteHorizontal;

            vertexPositionColorTextureData[LeftBottomIndex].Position.Y += tangenteVertical;

            vertexPositionColorTextureData[RightBottomIndex].Position.Y += tangenteVertical;
        }

        /// <summary>
        /// The edge moved by the skew and taper gets CorSombraFinal, and the other edge gets
        /// CorSombraInicial. With VertexColorEnabled, the two colors are interpolated across the
        /// quad.
        /// </summary>
        private void ConfigurarCoresDosVertices(FonteLuz fonteLuz)
        {
            vertexPositionColorTextureData[LeftTopIndex].Color = fonteLuz.DeForaParaDentro
                ? fonteLuz.CorSombraFinal
                : fonteLuz.CorSombraInicial;
            vertexPositionColorTextureData[RightTopIndex].Color = fonteLuz.DeForaParaDentro
                ? fonteLuz.CorSombraFinal
                : fonteLuz.CorSombraInicial;
            vertexPositionColorTextureData[LeftBottomIndex].Color = fonteLuz.DeForaParaDentro
                ? fonteLuz.CorSombraInicial
                : fonteLuz.CorSombraFinal;

            vertexPositionColorTextureData[RightBottomIndex].Color = fonteLuz.DeForaParaDentro
                ? fonteLuz.CorSombraInicial
                : fonteLuz.CorSombraFinal;
        }

        /// <summary>
        /// Converts the cell's pixel rectangle into 0–1 texture space. Example: a 32 × 48 cell at
        /// (64, 0) in a 256 × 128 sheet gives (0.25, 0, 0.125, 0.375).
        /// </summary>
        private void ConfigurarCoordenadasDeTexturaDosVertices(
            QuadroChaveAnimacao quadroChave,
            SpriteEffects espelhamentoFinal,
            float pixelsExcedentesVerticais)
        {
            var propriedade = ObterPropriedadeParaApararRetanguloTextura(
                espelhamentoFinal,
                quadroChave
            );

            var retanguloTextura = new RectangleF(
                (float)quadroChave.Celula.Superficie.Left / quadroChave.Celula.SpriteSheet.Textura.Width,
                (float)quadroChave.Celula.Superficie.Top / quadroChave.Celula.SpriteSheet.Textura.Height,
                (float)quadroChave.Celula.Superficie.Width / quadroChave.Celula.SpriteSheet.Textura.Width,
                (float)quadroChave.Celula.Superficie.Height / quadroChave.Celula.SpriteSheet.Textura.Height
                );

            // For X and Width the pixels are divided by the sheet width, because in the
            // quarter-turned frames that use them the screen's vertical axis runs along the
            // texture's horizontal. X and Y shift the whole rectangle, while Width and Height pull
            // in its right or bottom edge. When 0 pixels were trimmed, nothing changes.
            switch (propriedade)
            {
                case PropriedadeParaApararRetanguloTextura.X:
                    retanguloTextura.X -= pixelsExcedentesVerticais / quadroChave.Celula.SpriteSheet.Textura.Width;
                    break;
                case PropriedadeParaApararRetanguloTextura.Y:
                    retanguloTextura.Y -= pixelsExcedentesVerticais / quadroChave.Celula.SpriteSheet.Textura.Height;
                    break;
                case PropriedadeParaApararRetanguloTextura.Width:
                    retanguloTextura.Width -= pixelsExcedentesVerticais / quadroChave.Celula.SpriteSheet.Textura.Width;
                    break;
                default:
                    retanguloTextura.Height -= pixelsExcedentesVerticais / quadroChave.Celula.SpriteSheet.Textura.Height;
                    break;
            }


            // Assigned by slot after all swaps, so each slot's texture corner follows its name
            // rather than where its position now is.
            vertexPositionColorTextureData[LeftTopIndex].TextureCoordinate = new Vector2(retanguloTextura.Left, retanguloTextura.Top);
            vertexPositionColorTextureData[RightTopIndex].TextureCoordinate = new Vector2(retanguloTextura.Right, retanguloTextura.Top);
            vertexPositionColorTextureData[RightBottomIndex].TextureCoordinate = new Vector2(retanguloTextura.Right, retanguloTextura.Bottom);
            vertexPositionColorTextureData[LeftBottomIndex].TextureCoordinate = new Vector2(retanguloTextura.Left, retanguloTextura.Bottom);
        }

        /// <summary>
        /// The flags must match exactly, so any combination not listed takes the default. For
        /// quarter turns, vertical mirroring alone gives the same answer as none, and horizontal
        /// mirroring gives the other answer with or without vertical. For unrotated frames, only
        /// vertical mirroring changes the answer.
        /// </summary>
        private PropriedadeParaApararRetanguloTextura ObterPropriedadeParaApararRetanguloTextura(
            SpriteEffects espelhamentoFinal,
            QuadroChaveAnimacao quadroChave)
        {
            switch (quadroChave.TipoRotacao)
            {
                case TipoRotacao.AntiHoraria90:

                    switch (espelhamentoFinal)
                    {
                        case SpriteEffects.FlipHorizontally:
                            return PropriedadeParaApararRetanguloTextura.X;

                        case SpriteEffects.FlipVertically:
                            return PropriedadeParaApararRetanguloTextura.Width;

                        case SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically:
                            return PropriedadeParaApararRetanguloTextura.X;

                        default:
                            return PropriedadeParaApararRetanguloTextura.Width;
                    }

                case TipoRotacao.Horaria90:

                    switch (espelhamentoFinal)
                    {
                        case SpriteEffects.FlipHorizontally:
                            return PropriedadeParaApararRetanguloTextura.Width;

                        case SpriteEffects.FlipVertically:
                            return PropriedadeParaApararRetanguloTextura.X;

                        case SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically:
                            return PropriedadeParaApararRetanguloTextura.Width;

                        default:
                            return PropriedadeParaApararRetanguloTextura.X;
                    }

                default:
                    switch (espelhamentoFinal)
                    {
                        case SpriteEffects.FlipHorizontally:
                            return PropriedadeParaApararRetanguloTextura.Height;

                        case SpriteEffects.FlipVertically:
                            return PropriedadeParaApararRetanguloTextura.Y;

                        case SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically:
                            return PropriedadeParaApararRetanguloTextura.Y;

                        default:
                            return PropriedadeParaApararRetanguloTextura.Height;
                    }
            }
        }

        public void UnloadContent()
        {
        }
    }
}
