/*
 * Jump windup for a back jump: vertical input is read at frame 3, and at frame 4 the state
 * switches to a high or low back jump.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoPreparandoPuloTras : EstadoPersonagem
    {
        /// <summary>
        /// Holds the frame-3 reading so that frame 4 can pick the jump height.
        /// </summary>
        private bool puloAlto;

        public EstadoPreparandoPuloTras(Personagem personagem)
            : base("PreparandoPuloTras", "PuloAntecipa", personagem)
        { }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "TrafCimaEmPe" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            CorrigirLado(false);
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            if (frameAtual == 3)
            {
                // Only the reading at frame 3 counts; releasing or pressing up at frame 4 changes
                // nothing.
                puloAlto = GetDirecionalVerticalSegurado() == DirecionalSegurado.Cima;
            }
            if (frameAtual == 4)
            {
                personagem.ControladorEstados.TrocarEstado(puloAlto ? "PulandoTrasAlto" : "PulandoTrasBaixo");
            }
        }
    }
}
