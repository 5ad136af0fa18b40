/*
 * State for a standing block that is breaking. On entry it removes control, then it advances
 * physics each frame and returns to "Gingando" when the animation ends. It also supplies one voice
 * line for the state.
 */
using System.Collections.Generic;

using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoDefenderEmPeQuebrando : EstadoPersonagem
    {
        public EstadoDefenderEmPeQuebrando(Personagem personagem)
            : base("DefenderEmPeQuebrando", "Defesa03Quebra", personagem)
        {
        }

        #region "Falas"

        /// <summary>
        /// The list is produced by an override, so the base state decides when the line is played.
        /// The number given with the clip id is passed through unchanged.
        /// </summary>
        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("017", 4),
            };
        }

        #endregion

        protected override void OnInicializar()
        {
            // Control is removed but physics is left as it was, so any existing motion continues
            // through AtualizarFisica.
            this.personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            this.personagem.AtualizarFisica();

            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
