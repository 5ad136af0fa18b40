/*
 * Waits through a short jump start-up: at frame 3 it reads whether up is held, and at frame 4 it
 * switches to the high or low backward jump.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoPreparandoPuloTras : EstadoPersonagem
    {
        public EstadoPreparandoPuloTras(Personagem personagem)
            : base("PreparandoPuloTras", "Pular00Prepara", personagem)
        { }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
			{
				"TrafCimaEmPe"
			};
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
            this.CorrigirLado(false);
        }

        public override void Update(int frameAtual)
        {
            this.personagem.AtualizarFisica();

            // Only the reading taken on frame 3 counts; pressing or releasing up on frame 4 does
            // not change the choice.
            if (frameAtual == 3)
                this.puloAlto = this.GetDirecionalVerticalSegurado() == DirecionalSegurado.Cima;

            if (frameAtual == 4)
                this.personagem.ControladorEstados.TrocarEstado(this.puloAlto ? "PulandoTrasAlto" : "PulandoTrasBaixo", 1);
        }

        /// <summary>
        /// Keeps the frame 3 reading until frame 4 uses it.
        /// </summary>
        private bool puloAlto;
    }
}
