/*
 * Counts the hits landed on a character and feeds the anti-loop tracker. Update clears both the
 * count and the tracker whenever the character is controllable again, and clears only the tracker
 * once it reports its limit.
 */
namespace Zalvovo.TrafMinimal
{
    public class IdentificadorCombos
    {
        public Personagem Personagem { get; private set; }
        public ReacaoGolpeSolto UltimaReacaoGolpe { get; private set; }
        public int QuantidadeAcertos { get; private set; }
        public ControleAntiLoop ControleAntiLoop { get; private set; }

        public IdentificadorCombos(Personagem personagem)
        {
            Personagem = personagem;
            ControleAntiLoop = new ControleAntiLoop();
        }

        /// <summary>
        /// Called once per hit; keeps the latest reaction and raises the count that Update later
        /// resets.
        /// </summary>
        public void NovoAcerto(ReacaoGolpeSolto reacaoGolpe)
        {
            UltimaReacaoGolpe = reacaoGolpe;
            QuantidadeAcertos++;
        }

        public void Update()
        {
            if (Personagem.EstaControlavel)
            {
                QuantidadeAcertos = 0;
                ControleAntiLoop.Resetar();
            }

            if (ControleAntiLoop.AtingiuLimite)
            {
                ControleAntiLoop.Resetar();
            }
        }
    }
}
