using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Zalvovo.Engine.ManuseioEntrada.GamePadsGenericos
{ 
    /// <summary>
    /// Classe que contém uma relação dos botões pressionados de um <see cref="GamePadGenerico"/>.
    /// </summary>
    public struct EstadoGamePadGenerico
    {
        #region Constantes
        
        /// <summary>
        /// Número de botões detectados para controles de tecnologias variadas.
        /// </summary>
        private const int QuantidadeBotoesComuns = 18;
        
        /// <summary>
        /// Centro padrão dos sticks analógicos.
        /// </summary>
        private const float CentroSticks = 32767.5f;

        #endregion

        #region Campos

        /// <summary>
        /// Botões do GamePadGenerico que estão pressionados.
        /// </summary>
        private BotoesGenericos botoesPressionados;

        #endregion

        #region Propriedades

        /// <summary>
        /// Posição normalizada do primeiro stick analógico do <see cref="GamePadGenerico"/>.
        /// </summary>
        public Vector2 StickUm { get; private set; }

        /// <summary>
        /// Posição normalizada do segundo stick analógico do <see cref="GamePadGenerico"/>.
        /// </summary>
        public Vector2 StickDois { get; private set; }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Diz se um determinado <see cref="BotoesGenericos"/> está pressionado.
        /// </summary>
        /// <param name="botao">Botão a ser verificado.</param>
        /// <returns>Variável informando se o botão está, ou não, pressionado.</returns>
        public bool EstaPressionado(BotoesGenericos botao)
        {
            return botoesPressionados.PossuiFlag(botao);
        }
        
        /// <summary>
        /// Diz se um determinado <see cref="BotoesGenericos"/> está liberado.
        /// </summary>
        /// <param name="botao">Botão cujo estado será verificado.</param>
        /// <returns>Variável informando se o botão está, ou não, liberado.</returns>
        public bool EstaLiberado(BotoesGenericos botao)
        {
            return !EstaPressionado(botao);
        }

        #endregion

        #region Métodos construtores

        /// <summary>
        /// Scans the pad once: buttons, D-pad and sticks only ever add flags, so the order of the
        /// three scans does not change the result.
        /// </summary>
        public EstadoGamePadGenerico(GamePadGenerico gamePadGenerico)
        {
            // A struct constructor must assign every field before calling instance methods; this
            // zeroes the flags and both auto-property backing fields at once.
            this = new EstadoGamePadGenerico();
            
            // No scan below ever clears a flag, so this is the set every state starts from.
            botoesPressionados = BotoesGenericos.Nulo;

            EscanearBotoesComuns(gamePadGenerico);
            EscanearDirecional(gamePadGenerico);
            EscanearSticks(gamePadGenerico);
        }
        
        #endregion

        #region Métodos privados

        /// <summary>
        /// Escaneia todos os botões comuns do <see cref="GamePadGenerico"/>, guardando quais estão pressionados em
        /// <see cref="botoesPressionados"/>.
        /// </summary> 
        private void EscanearBotoesComuns(GamePadGenerico gamePadGenerico)
        {
            // obtendo os botões do controle
            ButtonState[] botoesDoControle = gamePadGenerico.Estado.Buttons;

            // limitando quais serão os limites a serem escaneados
            int quantidadeBotoesControle = botoesDoControle.Length;
            // Only the first 18 buttons are mapped; index i becomes the i-th single
            // BotoesGenericos flag, and any further buttons are ignored.
            int cap = Math.Min(quantidadeBotoesControle, QuantidadeBotoesComuns);

            // escaneando
            for (int i = 0; i < cap; ++i)
                if (botoesDoControle[i] != 0)
                    botoesPressionados = botoesPressionados.AdicionarFlag(EnumExtension.FlagUnicaPorIndice<BotoesGenericos>(i));
        }
        
        /// <summary>
        /// Escaneia o direcional (D-Pad) do <see cref="GamePadGenerico"/>, alimentando <see cref="botoesPressionados"/>.
        /// </summary>
        private void EscanearDirecional(GamePadGenerico gamePadGenerico)
        {
            // obtendo o ângulo do direcional
            int anguloDirecional = gamePadGenerico.AnguloDirecional;

            // The angle is in hundredths of a degree, clockwise from up (9000 is right), and -1
            // means the D-pad is centered.
            if (anguloDirecional == -1) return;

            // Ranges overlap at diagonals, so 4500 sets up and right and 31500 sets up and left.
            // The exact values 0, 9000, 18000 and 27000 set only up, right, down and left.
            if (anguloDirecional > 27000 || anguloDirecional < 9000)
                botoesPressionados = botoesPressionados.AdicionarFlag(BotoesGenericos.DirecionalCima);
            
            if (0 < anguloDirecional && anguloDirecional < 18000)
                botoesPressionados = botoesPressionados.AdicionarFlag(BotoesGenericos.DirecionalDireita);

            if (9000 < anguloDirecional && anguloDirecional < 27000)
                botoesPressionados = botoesPressionados.AdicionarFlag(BotoesGenericos.DirecionalBaixo);

            if (18000 < anguloDirecional)
                botoesPressionados = botoesPressionados.AdicionarFlag(BotoesGenericos.DirecionalEsquerda);
        }
        
        /// <summary>
        /// Escaneia os analógicos do <see cref="GamePadGenerico"/>, alimentando <see cref="StickUm"/>,
        /// <see cref="StickDois"/> e <see cref="botoesPressionados"/>.
        /// </summary>
        private void EscanearSticks(GamePadGenerico gamePadGenerico)
        {
            // obtendo estado do joystick
            var state = gamePadGenerico;
            
            // Reset first, so a pad without axes reports both sticks centered.
            StickUm = Vector2.Zero;
            StickDois = Vector2.Zero;
            
            // se não houver analógicos disponíveis, não é preciso continuar
            var caps = gamePadGenerico.Capacidades;
            // Each axis becomes (raw - 32767.5) / 32767.5, so raw 0 gives -1, 65535 gives 1 and
            // 49152 just over 0.5, the threshold for the direction flags.
            if (caps.AxisCount == 0) return;

            // primeiro stick
            StickUm = new Vector2((state.Eixo(0) - CentroSticks) / CentroSticks, (state.Eixo(1) - CentroSticks) / CentroSticks);
            
            // escaneando direções do primeiro stick para alimentar botoesPressionados
            if (StickUm.X <= -0.5f)
                botoesPressionados = botoesPressionados.AdicionarFlag(BotoesGenericos.AnalogicoUmEsquerda);
            else if (StickUm.X >= 0.5f)
                botoesPressionados = botoesPressionados.AdicionarFlag(BotoesGenericos.AnalogicoUmDireita);
            // X and Y are tested apart, so a diagonal sets two flags, while else-if keeps opposite
            // directions on one axis exclusive. Negative Y counts as up.
            if (StickUm.Y <= -0.5f)
                botoesPressionados = botoesPressionados.AdicionarFlag(BotoesGenericos.AnalogicoUmCima);
            else if (StickUm.Y >= 0.5f)
                botoesPressionados = botoesPressionados.AdicionarFlag(BotoesGenericos.AnalogicoUmBaixo);

            // é possível que haja somente o primeiro eixo analógico (ou seja, primeiro stick)
            if (caps.AxisCount < 4)
                return;
            
            // o segundo stick no X é Rz, e no Y é Z
            StickDois = new Vector2((state.Eixo(3) - CentroSticks) / CentroSticks, (state.Eixo(2) - CentroSticks) / CentroSticks);
            
            // escaneando direções do segundo stick para alimentar botoesPressionados
            if (StickDois.X <= -0.5f)
                botoesPressionados = botoesPressionados.AdicionarFlag(BotoesGenericos.AnalogicoDoisEsquerda);
            else if (StickDois.X >= 0.5f)
                botoesPressionados = botoesPressionados.AdicionarFlag(BotoesGenericos.AnalogicoDoisDireita);
            // The second stick is only read with four or more axes, using the same ±0.5 thresholds
            // and negative Y as up.
            if (StickDois.Y <= -0.5f)
                botoesPressionados = botoesPressionados.AdicionarFlag(BotoesGenericos.AnalogicoDoisCima);
            else if (StickDois.Y >= 0.5f)
                botoesPressionados = botoesPressionados.AdicionarFlag(BotoesGenericos.AnalogicoDoisBaixo);
        }
        
        #endregion
    }
}
