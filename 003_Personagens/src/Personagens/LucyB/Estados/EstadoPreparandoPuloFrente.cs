/*
 * Forward jump startup. Entry removes control and calls CorrigirLado. Physics update every frame,
 * the vertical direction is sampled at frame 3 and at frame 4 the state switches to a high or low
 * forward jump.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoPreparandoPuloFrente : EstadoPersonagem
    {
        public EstadoPreparandoPuloFrente(Personagem personagem)
            : base("PreparandoPuloFrente", "Pular00Prepara", personagem)
        {
        }

        /// <summary>
        /// TrafCimaEmPe is the only cancel listed, so the startup can turn into that attack before
        /// the jump leaves the ground.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
			       	{
						"TrafCimaEmPe",
			       	};
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            CorrigirLado(false);
        }

        /// <summary>
        /// Set at frame 3 and read at frame 4 in the same pass through the state, so its value from
        /// a previous jump is never used.
        /// </summary>
        private bool puloAlto;

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            if (frameAtual == 3)
            {
                // Only holding up gives the high jump; any other vertical input gives the low one.
                puloAlto = GetDirecionalVerticalSegurado() == DirecionalSegurado.Cima;
            }

            if (frameAtual == 4)
            {
                personagem.ControladorEstados.TrocarEstado(puloAlto ? "PulandoFrenteAlto" : "PulandoFrenteBaixo", 1);
            }
        }
    }
}
