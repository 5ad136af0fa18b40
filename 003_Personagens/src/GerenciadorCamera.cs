/*
 * Moves the shared camera each frame so a set of target entities stays at least 100 units from the
 * sides and 50 from the top and bottom of the visible area, zooming out or back in as the targets
 * spread apart or gather. Update first checks for a straight-line move started by
 * IrParaPosicaoFixa, which takes over the camera and skips tracking, zoom and shake until its
 * frame count runs out. Otherwise it finds the targets' extremes, moves the camera from them and
 * re-reads the visible area. It then computes a horizontal and a vertical zoom against that new
 * area and applies the smaller one, adding any shake requested through Tremer last. Initialize
 * must run before IrParaPosicaoFixa or Update, since both read the camera it fetches.
 */
using System;
using System.Drawing;
using Microsoft.Xna.Framework;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.Video;

namespace Zalvovo.TrafMinimal
{
    public class GerenciadorCamera : Zalvovo.Ecs.System
    {
        /// <summary>
        /// Margin kept between the leftmost and rightmost targets and the sides of the visible
        /// area; a target inside it counts as overflow for both position and zoom.
        /// </summary>
        public const int DistanciaMinimaHorizontalDasParedes = 100;

        /// <summary>
        /// Same margin for the top and bottom of the visible area, applied to target Y values after
        /// OffsetPosicaoVerticalEntidades has been added.
        /// </summary>
        public const int DistanciaMinimaVerticalDasParedes = 50;

        /// <summary>
        /// Added to both vertical extremes before any vertical calculation, so an entity at Y 400
        /// is treated as 240; CalcularPosicaoVertical subtracts it again to recover the raw lower
        /// extreme.
        /// </summary>
        public const int OffsetPosicaoVerticalEntidades = -160;

        /// <summary>
        /// Length of a zoom-in ease; AplicarZoom counts frames 1 to 150 and then holds the zoom
        /// until the ideal value changes.
        /// </summary>
        private const float FramesParaInterpolarZoom = 150f;

        private Random random;
        private Camera camera;
        private Entidade[] entidadesAlvos;

        private float pixelsIntensidadeTremidaHorizontal;
        private float pixelsIntensidadeTremidaVertical;

        /// <summary>
        /// Remaining shake frames, counted down in AtualizarTremida; zero means no shake.
        /// </summary>
        private int framesParaTremer = 0;

        /// <summary>
        /// Frame counter of the current zoom-in ease from zoomPartida to zoomDestino, reset to 1
        /// whenever the destination changes.
        /// </summary>
        private float frameAtualZoom;
        private float zoomPartida;
        private float zoomDestino;

        private Vector2 posicaoFixa;

        /// <summary>
        /// Per-frame step, computed once in IrParaPosicaoFixa from the camera position at the
        /// moment of the call.
        /// </summary>
        private Vector2 velocidadeParaAlcancarPosicaoFixa;

        private int framesMovendoParaPosicaoFixa;

        private int framesParaMoverParaPosicaoFixa;

        public GerenciadorCamera(int processOrder) : base(processOrder)
        {

        }

        public override void Initialize()
        {
            camera = Servicos.Get<Camera>();
            random = Servicos.Get<Random>();
        }

        /// <summary>
        /// Replaces any shake in progress; during each of the next frames tracking frames the
        /// camera is offset by a random amount of up to the given intensity in either direction on
        /// each axis.
        /// </summary>
        public void Tremer(float pixelsIntensidadeHoziontal, float pixelsIntensidadeVertical, int frames)
        {
            this.pixelsIntensidadeTremidaHorizontal = pixelsIntensidadeHoziontal;
            this.pixelsIntensidadeTremidaVertical = pixelsIntensidadeVertical;
            this.framesParaTremer = frames;
        }

        /// <summary>
        /// While true, Update ignores targets, zoom and shake and only advances the fixed-position
        /// move.
        /// </summary>
        public bool IndoParaPosicaoFixa { get; private set; }

        /// <summary>
        /// Starts a straight move that reaches posicao after frames updates. From X 100 to X 400
        /// over 30 frames the step is 10 per frame; the step is fixed, so later changes to the
        /// camera position are not taken into account.
        /// </summary>
        public void IrParaPosicaoFixa(Vector2 posicao, int frames)
        {
            framesParaMoverParaPosicaoFixa = frames;

            IndoParaPosicaoFixa = true;
            posicaoFixa = posicao;

            velocidadeParaAlcancarPosicaoFixa = new Vector2((posicao.X - camera.Posicao.X) / frames,
                (posicao.Y - camera.Posicao.Y) / frames);

            framesMovendoParaPosicaoFixa = 0;
        }

        public void AtribuirAlvos(params Entidade[] entidades)
        {
            this.entidadesAlvos = entidades;
        }

        public override void Update(long frameJogo)
        {
            if (IndoParaPosicaoFixa)
            {
                // Counted before stepping, so the move ends on exactly the frames-th update.
                framesMovendoParaPosicaoFixa++;

                camera.Posicao = new Vector2(camera.Posicao.X + velocidadeParaAlcancarPosicaoFixa.X, camera.Posicao.Y + velocidadeParaAlcancarPosicaoFixa.Y);

                // If a step passes the target on an axis, that axis is snapped to the target; the
                // sign of the step decides which side counts as past it.
                if (velocidadeParaAlcancarPosicaoFixa.X < 0)
                {
                    if (camera.Posicao.X < posicaoFixa.X)
                    {
                        camera.Posicao = new Vector2(posicaoFixa.X, camera.Posicao.Y);
                    }
                }
                else if (camera.Posicao.X > posicaoFixa.X)
                {
                    camera.Posicao = new Vector2(posicaoFixa.X, camera.Posicao.Y);
                }

                if (velocidadeParaAlcancarPosicaoFixa.Y < 0)
                {
                    if (camera.Posicao.Y < posicaoFixa.Y)
                    {
                        camera.Posicao = new Vector2(camera.Posicao.X, posicaoFixa.Y);
                    }
                }
                else if (camera.Posicao.Y > posicaoFixa.Y)
                {
                    camera.Posicao = new Vector2(camera.Posicao.X, posicaoFixa.Y);
                }

                if (framesMovendoParaPosicaoFixa == framesParaMoverParaPosicaoFixa)
                {
                    IndoParaPosicaoFixa = false;
                }

                // Returning here means neither tracking, zoom nor shake runs during the move.
                return;
            }
            // With no targets the camera stays where it is and any pending shake waits.
            if (entidadesAlvos == null || entidadesAlvos.Length == 0)
            {
                return;
            }

            // In each vector X holds the minimum and Y the maximum of that axis, both seeded from
            // the first target, so a single target gives a span of zero width.
            Vector2 posicoesExtremosHorizontais = new Vector2(entidadesAlvos[0].Posicao.X, entidadesAlvos[0].Posicao.X);
            Vector2 posicoesExtremosVerticais = new Vector2(entidadesAlvos[0].Posicao.Y, entidadesAlvos[0].Posicao.Y);

            for (int i = 1; i < entidadesAlvos.Length; i++)
            {
                Entidade entidade = entidadesAlvos[i];

                // A value below the current minimum cannot also exceed the maximum, so the else-if
                // misses nothing.
                if (entidade.Posicao.X < posicoesExtremosHorizontais.X)
                {
                    posicoesExtremosHorizontais.X = entidade.Posicao.X;
                }
                else if (entidade.Posicao.X > posicoesExtremosHorizontais.Y)
                {
                    posicoesExtremosHorizontais.Y = entidade.Posicao.X;
                }

                if (entidade.Posicao.Y < posicoesExtremosVerticais.X)
                {
                    posicoesExtremosVerticais.X = entidade.Posicao.Y;
                }
                else if (entidade.Posicao.Y > posicoesExtremosVerticais.Y)
                {
                    posicoesExtremosVerticais.Y = entidade.Posicao.Y;
                }
            }

            posicoesExtremosVerticais.X += OffsetPosicaoVerticalEntidades;
            posicoesExtremosVerticais.Y += OffsetPosicaoVerticalEntidades;

            // Position is solved per axis against the area shown before the camera moves.
            RectangleF areaAtualExibida = camera.AreaAtualExibida();

            Vector2 posicaoDesejada = new Vector2(CalcularPosicaoHorizontal(posicoesExtremosHorizontais, areaAtualExibida),
                CalcularPosicaoVertical(posicoesExtremosVerticais, areaAtualExibida));

            // aplica a posição aqui na camera para que se o jogador esteja numa quina, por exemplo,
            // no canto esquerdo, ambas as coordenadas Y do alvo e da Camera estejanm calculadas
            // RESOLVE O PROBLEMA DO ZOOM NA QUINA
            camera.Posicao = posicaoDesejada;
            // atualiza a área do retângulo
            areaAtualExibida = camera.AreaAtualExibida();

            // zoom se necessário
            float zoomHorizontal = CalcularZoomHorizontal(posicoesExtremosHorizontais, areaAtualExibida);
            // Both zooms are measured against the area after the move, so they only account for
            // what the targets still overflow once the camera has shifted.
            float zoomVertical = CalcularZoomVertical(posicoesExtremosVerticais, areaAtualExibida);

            // aplica o menor dois zooms ideais para que a verificação em X que tem maior chance de passar do limite da borda não
            // passe, pois pode ser a verificação mais forte do eixo Y
            float zoomIdeal = Math.Min(zoomHorizontal, zoomVertical);

            AplicarZoom(zoomIdeal);

            // aplica o tremida aqui para que ele se respeite a sba do zoom e não passe do limite da tela
            AtualizarTremida();
        }

        /// <summary>
        /// Zooming out is immediate and zooming in is eased. When the current zoom is at or above
        /// the ideal, the camera jumps straight to the ideal, capped at 1; a smaller current zoom
        /// starts or continues an ease toward the ideal.
        /// </summary>
        private void AplicarZoom(float zoomIdeal)
        {
            // se o zoom atual for maior ou igual ao zoom que atende aos requisitos, aplica-o e retorna
            // aplica o minimo de 1, para que nao exiba fora das bordas do jogo
            if (this.camera.Zoom >= zoomIdeal)
            {
                camera.Zoom = Math.Min(1, zoomIdeal);
                return;
            }

            // se mudou o destino o frame atual do zoom será 1 (todospor causa do deslizar)
            if (Math.Abs(zoomIdeal - zoomDestino) > 0.000001)
            {
                // A change beyond the 0.000001 tolerance restarts the ease from the current zoom,
                // so an ideal that keeps changing keeps restarting at frame 1.
                zoomDestino = zoomIdeal;
                zoomPartida = camera.Zoom;
                frameAtualZoom = 1;
            }

            // se a interpolacao terminou, sai do método
            if (frameAtualZoom > FramesParaInterpolarZoom)
            {
                // After frame 150 the zoom stays where the ease ended until the ideal changes.
                return;
            }

            // aplica o mínimo de 1, para que nao exiba fora das bordas do jogo
            camera.Zoom = Math.Min(Interpolacao.DesaceleracaoCubica(zoomPartida, zoomDestino, frameAtualZoom, FramesParaInterpolarZoom), 1F);

            frameAtualZoom++;
        }

        /// <summary>
        /// Each offset is NextDouble in [0, 1) times twice the intensity minus the intensity, so it
        /// lies in [-intensity, +intensity); with intensity 4, a draw of 0.25 gives -2.
        /// </summary>
        private void AtualizarTremida()
        {
            if (framesParaTremer == 0)
            {
                return;
            }

            double distanciaHorizontalTremida = random.NextDouble() * pixelsIntensidadeTremidaHorizontal * 2 - pixelsIntensidadeTremidaHorizontal;
            double distanciaVerticalTremida = random.NextDouble() * pixelsIntensidadeTremidaVertical * 2 - pixelsIntensidadeTremidaVertical;

            camera.Posicao = new Vector2(this.camera.Posicao.X + (float)distanciaHorizontalTremida, this.camera.Posicao.Y + (float)distanciaVerticalTremida);
            framesParaTremer--;
        }

        /// <summary>
        /// Informa o <code>zoom</code> necessario para atender a distancia 
        /// minimas das bordas do jogo da entidade mais a esquerda ou a mais a direita.
        /// </summary>
        private float CalcularZoomHorizontal(Vector2 posicoesExtremosHorizontais, RectangleF areaAtualExibida)
        {
            // Positive by the amount the leftmost target is inside the left margin or beyond the
            // edge; negative values are slack still free on that side.
            float distanciaHorizontalEntidadeMaisEsquerda = areaAtualExibida.X
                + DistanciaMinimaHorizontalDasParedes - posicoesExtremosHorizontais.X;

            // Same measure for the rightmost target; the -1 makes Right an exclusive bound.
            float distanciaHorizontalEntidadeMaisDireita = posicoesExtremosHorizontais.Y
                - (areaAtualExibida.Right - DistanciaMinimaHorizontalDasParedes - 1);

            //distancia necessaria para que a entidade atenda a distancia minima da borda horizontal
            float distanciaNecessariaHorizontalEsquerda = 0f, distanciaNecessariaHorizontalDireita = 0f;
            // First pass: extra width needed on each overflowing side, capped by how much more
            // there is to reveal, area.X on the left and the gap up to AreaPalco.Right on the
            // right.
            if (distanciaHorizontalEntidadeMaisEsquerda > 0)
            {
                distanciaNecessariaHorizontalEsquerda =
                    Math.Min(areaAtualExibida.X, distanciaHorizontalEntidadeMaisEsquerda);
            }
            if (distanciaHorizontalEntidadeMaisDireita > 0)
            {
                distanciaNecessariaHorizontalDireita =
                    Math.Min((this.camera.AreaPalco.Right - 1) - (areaAtualExibida.Right - 1), distanciaHorizontalEntidadeMaisDireita);
            }

            //aplica o zoom inicial para que a entidade mais a direita esteja na distancia certa
            float zoomFinalCalculado = this.camera.Zoom;

            // Zoom scales inversely with the width to be shown: with width 640, zoom 1 and 40
            // needed on the left, the result is 640 / 680, about 0.94.
            if (distanciaNecessariaHorizontalDireita > 0 || distanciaNecessariaHorizontalEsquerda > 0)
            {
                zoomFinalCalculado =
                    areaAtualExibida.Width * (this.camera.Zoom / (areaAtualExibida.Width + distanciaNecessariaHorizontalDireita +
                    distanciaNecessariaHorizontalEsquerda));
            }

            // calcula o zoom necessario para a entidade mais a esquerda entrar na distancia certa
            distanciaNecessariaHorizontalDireita = 0;
            distanciaNecessariaHorizontalEsquerda = 0;
            // Second pass uses the negative slack of sides inside their limits, shrinking the
            // width and raising the zoom: width 640, zoom 0.8 and 20 slack on each side give 640 ×
            // 0.8 / 600, about 0.853.
            if (distanciaHorizontalEntidadeMaisDireita < 0)
            {
                distanciaNecessariaHorizontalDireita = distanciaHorizontalEntidadeMaisDireita;
            }

            if (distanciaHorizontalEntidadeMaisEsquerda < 0)
            {
                distanciaNecessariaHorizontalEsquerda = distanciaHorizontalEntidadeMaisEsquerda;
            }

            float? zoomCalculadoEntidadeMaisEsquerda = null;
            if (distanciaNecessariaHorizontalDireita < 0 || distanciaNecessariaHorizontalEsquerda < 0)
            {
                zoomCalculadoEntidadeMaisEsquerda = areaAtualExibida.Width * (this.camera.Zoom / (areaAtualExibida.Width +
                    distanciaNecessariaHorizontalDireita + distanciaNecessariaHorizontalEsquerda));
            }

            // Whenever either side has slack, the second-pass value is returned instead of the
            // first-pass one.
            Single resultadoZoomFinalCalculado = (zoomCalculadoEntidadeMaisEsquerda != null ? (float)zoomCalculadoEntidadeMaisEsquerda : zoomFinalCalculado);

            // Capped at 1, the same ceiling AplicarZoom keeps.
            return Math.Min(1, resultadoZoomFinalCalculado);
        }

        /// <summary>
        /// Same two-pass scheme as CalcularZoomHorizontal, with the 50 margin, the height of the
        /// visible area and AreaPalco.Bottom, on Y extremes already shifted by
        /// OffsetPosicaoVerticalEntidades.
        /// </summary>
        private float CalcularZoomVertical(Vector2 posicoesExtremosVerticais, RectangleF areaAtualExibida)
        {
            float distanciaVerticalEntidadeMaisAlta = areaAtualExibida.Y + DistanciaMinimaVerticalDasParedes - posicoesExtremosVerticais.X;

            float distanciaVerticalEntidadeMaisBaixa = posicoesExtremosVerticais.Y
                - (areaAtualExibida.Bottom - DistanciaMinimaVerticalDasParedes - 1);

            // calcula o zoom pelas limitações da posição mais alta das entidades
            float distanciaVerticalNecessariaInicial = 0, distanciaVerticalNecessariaFinal = 0;
            if (distanciaVerticalEntidadeMaisAlta > 0)
            {
                distanciaVerticalNecessariaInicial = Math.Min(areaAtualExibida.Y, distanciaVerticalEntidadeMaisAlta);
            }
            if (distanciaVerticalEntidadeMaisBaixa > 0)
            {
                distanciaVerticalNecessariaFinal =
                    Math.Min(this.camera.AreaPalco.Bottom - 1 - (areaAtualExibida.Bottom - 1),
                    distanciaVerticalEntidadeMaisBaixa);
            }

            float zoomFinalCalculado = this.camera.Zoom;

            if (distanciaVerticalNecessariaFinal > 0 || distanciaVerticalNecessariaInicial > 0)
            {
                zoomFinalCalculado = areaAtualExibida.Height * (this.camera.Zoom / (areaAtualExibida.Height +
                    distanciaVerticalNecessariaFinal + distanciaVerticalNecessariaInicial));
            }

            //calcula o zoom pelas limitações da posição mais baixa entidade
            distanciaVerticalNecessariaInicial = 0; distanciaVerticalNecessariaFinal = 0;
            if (distanciaVerticalEntidadeMaisBaixa < 0)
            {
                distanciaVerticalNecessariaFinal = distanciaVerticalEntidadeMaisBaixa;
            }

            if (distanciaVerticalEntidadeMaisAlta < 0)
            {
                distanciaVerticalNecessariaInicial = distanciaVerticalEntidadeMaisAlta;
            }

            float? zoomCalculadoEntidadeMaisBaixa = null;
            if (distanciaVerticalNecessariaFinal < 0 || distanciaVerticalNecessariaInicial < 0)
            {
                zoomCalculadoEntidadeMaisBaixa = areaAtualExibida.Height * (this.camera.Zoom / (areaAtualExibida.Height +
                    distanciaVerticalNecessariaFinal + distanciaVerticalNecessariaInicial));
            }

            Single resultadoZoomFinalCalculado = (zoomCalculadoEntidadeMaisBaixa != null ? (float)zoomCalculadoEntidadeMaisBaixa : zoomFinalCalculado);

            return Math.Min(1, resultadoZoomFinalCalculado);
        }

        private float CalcularPosicaoHorizontal(Vector2 posicoesExtremosHorizontais, RectangleF areaAtualExibida)
        {
            float distanciaHorizontalEntidadeMaisEsquerda = areaAtualExibida.X + DistanciaMinimaHorizontalDasParedes - posicoesExtremosHorizontais.X;

            float distanciaHorizontalEntidadeMaisDireita = posicoesExtremosHorizontais.Y
                - (areaAtualExibida.Right - DistanciaMinimaHorizontalDasParedes - 1);

            // Midpoint between the leftmost and rightmost targets, used when the span cannot fit
            // inside the margins.
            float posicaoHorizontalNoMeioDasEntidades = posicoesExtremosHorizontais.X + (posicoesExtremosHorizontais.Y - posicoesExtremosHorizontais.X) / 2;

            // Both sides overflowing means the span is wider than the area left between the
            // margins, so the camera centres on the targets.
            if (distanciaHorizontalEntidadeMaisEsquerda > 0 && distanciaHorizontalEntidadeMaisDireita > 0)
            {
                return posicaoHorizontalNoMeioDasEntidades;
            }
            else if (distanciaHorizontalEntidadeMaisEsquerda > 0)
            {
                // Here the right side has slack. If the left overflow is larger than that slack
                // the span still cannot fit and the midpoint is used; otherwise X shifts left by
                // exactly the overflow. With the area from 0 to 640 and targets at 80 and 300, the
                // left value is 20 and the right one is -239, so X drops by 20.
                if (distanciaHorizontalEntidadeMaisDireita + distanciaHorizontalEntidadeMaisEsquerda > 0)
                {
                    return posicaoHorizontalNoMeioDasEntidades;
                }
                else
                {
                    return camera.Posicao.X - distanciaHorizontalEntidadeMaisEsquerda;
                }
            }
            else if (distanciaHorizontalEntidadeMaisDireita > 0)
            {
                // Mirror case: the right overflow is compared with the left slack and X shifts
                // right by the overflow when it fits.
                if (distanciaHorizontalEntidadeMaisEsquerda + distanciaHorizontalEntidadeMaisDireita > 0)
                {
                    return posicaoHorizontalNoMeioDasEntidades;
                }
                else
                {
                    return distanciaHorizontalEntidadeMaisDireita + camera.Posicao.X;
                }
            }
            else
            {
                // Neither side is inside its margin, so the camera keeps its X.
                return camera.Posicao.X;
            }
        }

        private float CalcularPosicaoVertical(Vector2 posicoesExtremosVerticais, RectangleF areaAtualExibida)
        {
            // Removing the offset again gives the raw lower extreme, which the last branch checks.
            float posicaoMaisAlta = posicoesExtremosVerticais.Y - OffsetPosicaoVerticalEntidades;
            float distanciaVerticalEntidadeMaisAlta = areaAtualExibida.Y + DistanciaMinimaVerticalDasParedes - posicoesExtremosVerticais.X;
            float distanciaVerticalEntidadeMaisBaixa = posicoesExtremosVerticais.Y
                - (areaAtualExibida.Bottom - DistanciaMinimaVerticalDasParedes - 1);

            // Positive when that raw lower extreme reaches the bottom margin even though the
            // shifted one does not.
            float distanciaVerticalEntidadeMaisBaixaMaisDistanciaEntreEntidades = posicaoMaisAlta
                - (areaAtualExibida.Bottom - DistanciaMinimaVerticalDasParedes - 1);

            float posicaoVerticalNoMeioDasEntidades = posicoesExtremosVerticais.X + (posicoesExtremosVerticais.Y - posicoesExtremosVerticais.X) / 2;

            if (distanciaVerticalEntidadeMaisAlta > 0 && distanciaVerticalEntidadeMaisBaixa > 0)
            {
                return posicaoVerticalNoMeioDasEntidades;
            }
            else if (distanciaVerticalEntidadeMaisAlta > 0)
            {
                if (distanciaVerticalEntidadeMaisBaixa + distanciaVerticalEntidadeMaisAlta > 0)
                {
                    return posicaoVerticalNoMeioDasEntidades;
                }
                else
                {
                    return camera.Posicao.Y - distanciaVerticalEntidadeMaisAlta;
                }
            }
            else if (distanciaVerticalEntidadeMaisBaixa > 0)
            {
                if (distanciaVerticalEntidadeMaisAlta + distanciaVerticalEntidadeMaisBaixa > 0)
                {
                    return posicaoVerticalNoMeioDasEntidades;
                }
                else
                {
                    return distanciaVerticalEntidadeMaisBaixa + camera.Posicao.Y;
                }
            }
            else if (distanciaVerticalEntidadeMaisBaixaMaisDistanciaEntreEntidades > 0)
            {
                // Reached only when neither shifted extreme overflows, so the top value is zero or
                // slack; Y grows by the smaller of the raw overflow and that slack, so the shift
                // never exceeds the room above.
                if (distanciaVerticalEntidadeMaisAlta + distanciaVerticalEntidadeMaisBaixaMaisDistanciaEntreEntidades > 0)
                {
                    return camera.Posicao.Y - distanciaVerticalEntidadeMaisAlta;
                }
                else
                {
                    return distanciaVerticalEntidadeMaisBaixaMaisDistanciaEntreEntidades + camera.Posicao.Y;
                }
            }

            // No extreme overflows, so the camera keeps its Y.
            return camera.Posicao.Y;
        }
    }
}
