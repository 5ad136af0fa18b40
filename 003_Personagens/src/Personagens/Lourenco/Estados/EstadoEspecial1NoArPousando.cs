/*
 * Defines the landing part of an air special. It places the fighter on the floor with every
 * physics value zeroed and keeps it uncontrollable until the animation ends, then returns to
 * Gingando.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoEspecial1NoArPousando : EstadoPersonagem
    {
        public EstadoEspecial1NoArPousando(Personagem personagem)
            : base("Especial1NoArPousando", "EspecialAr01Chao", personagem)
        {
            Especial = true;
        }

        /// <summary>
        /// Counts as an attack, so AcaoAgarrar from the opponent can grab this fighter even though
        /// it is not controllable.
        /// </summary>
        public override bool DeAtaque
        {
            get
            {
                return true;
            }
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                new FalaEstado("114", 4)
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.EstaNoChao = true;
            // Zeroes every physics value so no air velocity carries into the landing.
            personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f, true);
            // Y is set to the floor height and X is kept.
            personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
        }

        /// <summary>
        /// There is no AtualizarFisica call here, so the fighter does not move during this state.
        /// </summary>
        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
