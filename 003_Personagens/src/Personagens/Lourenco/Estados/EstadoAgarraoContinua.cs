/*
 * Continuing part of a grab. Entry removes control and plays the grab-catching sound. When the
 * animation ends, the state returns to Gingando.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoAgarraoContinua : EstadoPersonagem
    {
        public EstadoAgarraoContinua(Personagem personagem)
            : base("AgarraoContinua", "Agarrao01Pega", personagem)
        {
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // The sound plays once, on entry, not every frame.
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Agarrao_Pegando").Play();
        }

        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
        }
    }
}
