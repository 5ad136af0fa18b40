/*
 * Grab-connect state. On entry it removes control and plays the "Agarrao_Pegando" sound. It
 * registers one speech entry and returns to "Gingando" once the animation finishes.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoAgarraoContinua : EstadoPersonagem
    {
        public EstadoAgarraoContinua(Personagem personagem)
            : base("AgarraoContinua", "Agarrao01Pega", personagem)
        {
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            // One speech entry, built from the id "046" and the value 2.
            return new List<FalaEstado>()
            {
                new FalaEstado("046", 2)
            };
        }

        protected override void OnInicializar()
        {
            // Control stays off for the whole state. Nothing here turns it back on before the
            // switch to "Gingando".
            personagem.EstaControlavel = false;
            // Played once, on entry, not on every Update.
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Agarrao_Pegando").Play();
        }

        public override void Update(int frameAtual)
        {
            if (!AnimacaoChegouAoFim())
                return;
            personagem.ControladorEstados.TrocarEstado("Gingando", 1);
        }
    }
}
