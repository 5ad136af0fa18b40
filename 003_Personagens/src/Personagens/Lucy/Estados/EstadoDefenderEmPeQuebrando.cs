/*
 * Uncontrollable state: control is removed on entry, physics keeps running every frame and the
 * character returns to Gingando only when the Defesa03Quebra animation finishes, with one line
 * available.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoDefenderEmPeQuebrando : EstadoPersonagem
    {
        #region Construtores
        public EstadoDefenderEmPeQuebrando(Personagem personagem) 
            : base("DefenderEmPeQuebrando", "Defesa03Quebra", personagem) { }
        #endregion

        #region Métodos

        #region Overrides

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
                   {
                       new FalaEstado("017", 4)
                   };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            
            // The animation's length alone decides how long the character stays without control.
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
        #endregion

        #endregion
    }
}
