using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    /// <summary>
    /// Representa o estado de a Personagem estar preparando o pulo para frente.
    /// </summary>
    public class EstadoPreparandoPuloFrente : EstadoPersonagem
    {
        private bool puloAlto;

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="EstadoPreparandoPuloFrente"/>.
        /// </summary>
        /// <param name="personagem">A Personagem.</param>
        public EstadoPreparandoPuloFrente(Personagem personagem)
            : base(
                "PreparandoPuloFrente",
                "PulaAntecipa",
                personagem)
        {
        }

        /// <summary>
        /// Gera uma coleção de Ids das próximas possíveis ações do Estado.
        /// </summary>
        /// <returns>Coleção de ids das próximas possíveis  ações do Estado.</returns>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // Only TrafCimaEmPe can follow from this state.
            return new List<string> { "TrafCimaEmPe" };
        }

        /// <summary>
        /// Representa algo a ser realizado ao inicializar o estado.
        /// </summary>
        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
            // The side is corrected once on entry and not per frame.
            this.CorrigirLado(false);
        }

        /// <summary>
        /// Chamado a cada frame enquanto o Estado está ativo.
        /// </summary>
        /// <param name="frameAtual">O frame Atual.</param>
        public override void Update(int frameAtual)
        {
            // Physics step on every frame, before the frame checks below.
            this.personagem.AtualizarFisica();

            // Holding up at frame 3 picks the high jump. The switch reads it at frame 4. puloAlto
            // is written only at frame 3 and never reset on entry.
            if (frameAtual == 3)
            {
                this.puloAlto = this.GetDirecionalVerticalSegurado() == EstadoPersonagem.DirecionalSegurado.Cima;
            }

            if (frameAtual != 4)
            {
                return;
            }

            this.personagem.ControladorEstados.TrocarEstado(this.puloAlto ? "PulandoFrenteAlto" : "PulandoFrenteBaixo", 1);
        }
    }
}
