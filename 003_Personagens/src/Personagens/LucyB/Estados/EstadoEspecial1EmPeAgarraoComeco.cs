/*
 * Opening of a grab special. On entry it sets EstaNoChao, locks control, applies all-zero physics,
 * adds an Especial spark on the back layer and plays a sound. A body hit moves on to
 * Especial1EmPeAgarraoContinua. If the animation ends first, the state returns to Gingando.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoEspecial1EmPeAgarraoComeco : EstadoPersonagem
    {
        public EstadoEspecial1EmPeAgarraoComeco(Personagem personagem) : base("Especial1EmPeAgarraoComeco", "XEspecial01Agarra", personagem)
        {
            Especial = true;
        }

        protected override void OnInicializar()
        {
            personagem.EstaNoChao = true;
            personagem.EstaControlavel = false;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);

            telaLuta.InserirSpark(new Especial(personagem), PosicaoNaCamada.Tras);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Magia_Pegando").Play();
        }

        /// <summary>
        /// Runs on a body hit and hands over to the follow-up state immediately, without waiting
        /// for the animation to end.
        /// </summary>
        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            personagem.ControladorEstados.TrocarEstado("Especial1EmPeAgarraoContinua");
        }

        /// <summary>
        /// Update never calls AtualizarFisica; it only watches for the animation end.
        /// </summary>
        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
