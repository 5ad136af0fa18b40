using System;

namespace Zalvovo.Engine
{
    /// <summary>
    /// Classe acessória para cálculos matemáticos do programa. Seus métodos, vários, calculam deslocamentos e valores
    /// interpolados conforme a técnica informada, usando para isso o ponto atual e iterações (frames) totais.
    /// </summary>
    public static class Interpolacao
    {
        /// <summary>
        /// Efetua uma interpolação entre dois pontos em um intervalo de iterações dado, baseada no caráter linear da progressão.
        /// </summary>
        /// <param name="pontoPartida">Ponto inicial do intervalo.</param>
        /// <param name="pontoDestino">Ponto final do intervalo.</param>
        /// <param name="iteracaoAtual">Diferença, em frames, do momento inicial da interpolação ao último frame computado.</param>
        /// <param name="totalIteracoes">Total de frames para a efetuação completa da interpolação.</param>
        /// <returns>Ponto intermediário no intervalo dado.</returns>
        public static float Linear(float pontoPartida, float pontoDestino, float iteracaoAtual, float totalIteracoes)
        {
            // Example: Linear(10, 20, 3, 4) gives t = 0.75 and returns 17.5.
            var deslocamento = DeslocamentoAtual(iteracaoAtual, totalIteracoes);
            var destino = Final(deslocamento, pontoPartida, pontoDestino);

            return destino;
        }

        /// <summary>
        /// Efetua uma interpolação <a href="http://en.wikipedia.org/wiki/Smoothstep">smoothstep</a> entre dois pontos em um intervalo de iterações dado.
        /// </summary>
        /// <param name="pontoPartida">Ponto inicial do intervalo.</param>
        /// <param name="pontoDestino">Ponto final do intervalo.</param>
        /// <param name="iteracaoAtual">Diferença, em frames, do momento inicial da interpolação ao último frame computado.</param>
        /// <param name="totalIteracoes">Total de frames para a efetuação completa da interpolação.</param>
        /// <returns>Ponto intermediário no intervalo dado.</returns>
        public static float Smoothstep(float pontoPartida, float pontoDestino, float iteracaoAtual, float totalIteracoes)
        {
            var deslocamento = DeslocamentoAtual(iteracaoAtual, totalIteracoes);
            
            // Smoothstep is 3t² − 2t³, which has zero slope at both ends. For example, t = 0.25
            // maps to 0.15625 and t = 0.5 stays 0.5.
            deslocamento = deslocamento * deslocamento * (3 - 2 * deslocamento);
            var destino = Final(deslocamento, pontoPartida, pontoDestino);

            return destino;
        }
        
        /// <summary>
        /// Efetua uma interpolação quadrática desacelerada entre dois pontos em um intervalo de iterações dado.
        /// </summary>
        /// <param name="pontoPartida">Ponto inicial do intervalo.</param>
        /// <param name="pontoDestino">Ponto final do intervalo.</param>
        /// <param name="iteracaoAtual">Diferença, em frames, do momento inicial da interpolação ao último frame computado.</param>
        /// <param name="totalIteracoes">Total de frames para a efetuação completa da interpolação.</param>
        /// <returns>Ponto intermediário no intervalo dado.</returns>
        public static float DesaceleracaoQuadratica(float pontoPartida, float pontoDestino, float iteracaoAtual, float totalIteracoes)
        {
            var deslocamento = DeslocamentoAtual(iteracaoAtual, totalIteracoes);
            
            // Eases out: t = 0.5 maps to 0.75, so most of the distance is covered early.
            deslocamento = 1f - (1 - deslocamento) * (1 - deslocamento);
            var destino = Final(deslocamento, pontoPartida, pontoDestino);

            return destino;
        }
        
        /// <summary>
        /// Efetua uma interpolação cúbica desacelerada entre dois pontos em um intervalo de iterações dado.
        /// </summary>
        /// <param name="pontoPartida">Ponto inicial do intervalo.</param>
        /// <param name="pontoDestino">Ponto final do intervalo.</param>
        /// <param name="iteracaoAtual">Diferença, em frames, do momento inicial da interpolação ao último frame computado.</param>
        /// <param name="totalIteracoes">Total de frames para a efetuação completa da interpolação.</param>
        /// <returns>Ponto intermediário no intervalo dado.</returns>
        public static float DesaceleracaoCubica(float pontoPartida, float pontoDestino, float iteracaoAtual, float totalIteracoes)
        {
            var deslocamento = DeslocamentoAtual(iteracaoAtual, totalIteracoes);
            
            // This is a stronger ease-out than the quadratic one: t = 0.5 maps to 0.875.
            deslocamento = 1f - (1 - deslocamento) * (1 - deslocamento) * (1 - deslocamento);
            var destino = Final(deslocamento, pontoPartida, pontoDestino);

            return destino;
        }
        
        /// <summary>
        /// Efetua uma interpolação quadrática acelerada entre dois pontos em um intervalo de iterações dado.
        /// </summary>
        /// <param name="pontoPartida">Ponto inicial do intervalo.</param>
        /// <param name="pontoDestino">Ponto final do intervalo.</param>
        /// <param name="iteracaoAtual">Diferença, em frames, do momento inicial da interpolação ao último frame computado.</param>
        /// <param name="totalIteracoes">Total de frames para a efetuação completa da interpolação.</param>
        /// <returns>Ponto intermediário no intervalo dado.</returns>
        public static float AceleracaoQuadratica(float pontoPartida, float pontoDestino, float iteracaoAtual, float totalIteracoes)
        {
            var deslocamento = DeslocamentoAtual(iteracaoAtual, totalIteracoes);
            
            // Eases in: t = 0.5 maps to 0.25, so most of the distance is covered late.
            deslocamento *= deslocamento;
            var destino = Final(deslocamento, pontoPartida, pontoDestino);

            return destino;
        }
        
        /// <summary>
        /// Efetua uma interpolação cúbica acelerada entre dois pontos em um intervalo de iterações dado.
        /// </summary>
        /// <param name="pontoPartida">Ponto inicial do intervalo.</param>
        /// <param name="pontoDestino">Ponto final do intervalo.</param>
        /// <param name="iteracaoAtual">Diferença, em frames, do momento inicial da interpolação ao último frame computado.</param>
        /// <param name="totalIteracoes">Total de frames para a efetuação completa da interpolação.</param>
        /// <returns>Ponto intermediário no intervalo dado.</returns>
        public static float AceleracaoCubica(float pontoPartida, float pontoDestino, float iteracaoAtual, float totalIteracoes)
        {
            var deslocamento = DeslocamentoAtual(iteracaoAtual, totalIteracoes);
            
            // This is a stronger ease-in than the quadratic one: t = 0.5 maps to 0.125.
            deslocamento = deslocamento * deslocamento * deslocamento;
            var destino = Final(deslocamento, pontoPartida, pontoDestino);

            return destino;
        }
        
        /// <summary>
        /// Efetua uma interpolação senoidal entre dois pontos em um intervalo de iterações dado.
        /// </summary>
        /// <param name="pontoPartida">Ponto inicial do intervalo.</param>
        /// <param name="pontoDestino">Ponto final do intervalo.</param>
        /// <param name="iteracaoAtual">Diferença, em frames, do momento inicial da interpolação ao último frame computado.</param>
        /// <param name="totalIteracoes">Total de frames para a efetuação completa da interpolação.</param>
        /// <returns>Ponto intermediário no intervalo dado.</returns>
        public static float Seno(float pontoPartida, float pontoDestino, float iteracaoAtual, float totalIteracoes)
        {
            var deslocamento = DeslocamentoAtual(iteracaoAtual, totalIteracoes);
            
            // A quarter sine wave: t = 0.5 maps to about 0.7071, and it reaches 1 at t = 1 with
            // zero slope.
            deslocamento = (float) Math.Sin(deslocamento * Math.PI / 2);
            
            var destino = Final(deslocamento, pontoPartida, pontoDestino);

            return destino;
        }

        /// <summary>
        /// Efetua uma interpolação "média instantânea" entre dois pontos em um intervalo de iterações dado.
        /// </summary>
        /// <param name="pontoPartida">Ponto inicial do intervalo.</param>
        /// <param name="pontoDestino">Ponto final do intervalo.</param>
        /// <param name="iteracaoAtual">Diferença, em frames, do momento inicial da interpolação ao último frame computado.</param>
        /// <param name="totalIteracoes">Total de frames para a efetuação completa da interpolação.</param>
        /// <param name="fatorDesaceleracao">Fator de desaceleração do cálculo. Quanto maior, mais "lento" o movimento calculado será.</param>
        /// <returns>Ponto intermediário no intervalo dado.</returns>
        public static float PesoMedio(float pontoPartida, float pontoDestino, float iteracaoAtual, float totalIteracoes,
            float fatorDesaceleracao)
        {
            var deslocamento = DeslocamentoAtual(iteracaoAtual, totalIteracoes);
            
            // Maps t into the range 1/f to 1. With f = 4, t = 0 already gives 0.25 of the way and
            // t = 1 gives 1. With f = 1 the result is always pontoDestino. With f = 0 the float
            // division gives an infinite or NaN result.
            deslocamento = (deslocamento * (fatorDesaceleracao - 1) + 1f) / fatorDesaceleracao;
            
            var destino = Final(deslocamento, pontoPartida, pontoDestino);

            return destino;
        }
        
        /// <summary>
        /// Calcula a posição total percorrida num intervalo de 0 a 1 baseado numa posição e num total.
        /// </summary>
        /// <param name="iteracaoAtual">Diferença, em frames, do momento inicial da interpolação ao último frame computado.</param>
        /// <param name="totalIteracoes">Total de frames para a efetuação completa da interpolação.</param>
        /// <returns>Posição total percorrida no intervalo de 0 a 1.</returns>
        private static float DeslocamentoAtual(float iteracaoAtual, float totalIteracoes)
        {
            // The result is not clamped, so iteracaoAtual beyond totalIteracoes gives t > 1 and
            // results outside the interval. With totalIteracoes 0, float division gives infinity
            // or NaN rather than throwing.
            return iteracaoAtual/totalIteracoes;
        }

        /// <summary>
        /// Gera o resultado final da interpolação baseado nos pontos passados e no deslocamento calculado.
        /// </summary>
        /// <param name="deslocamentoAtual">Posição total percorrida no intervalo de 0 a 1.</param>
        /// <param name="pontoPartida">Ponto inicial do intervalo.</param>
        /// <param name="pontoDestino">Ponto final do intervalo.</param>
        /// <returns>Resultado da função interpolação linear no ponto.</returns>
        private static float Final(float deslocamentoAtual, float pontoPartida, float pontoDestino)
        {
            // This weighted form returns exactly pontoPartida at t = 0 and exactly pontoDestino at
            // t = 1.
            return pontoDestino*deslocamentoAtual + pontoPartida*(1f - deslocamentoAtual);
        }
    }
}
