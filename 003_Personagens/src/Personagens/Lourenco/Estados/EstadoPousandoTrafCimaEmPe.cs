/*
 * Lands Lourenco out of the upward standing attack. On entry control is removed, facing is
 * corrected, and a landing spark and sound are produced. Physics is then zeroed and Y is pinned to
 * the floor. The state waits for its animation to end and switches to Gingando.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoPousandoTrafCimaEmPe : EstadoPersonagem
    {
        public EstadoPousandoTrafCimaEmPe(Personagem personagem) : base("PousandoTrafCimaEmPe", "BotaoCimaCai", personagem)
        {
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;

            // Side is corrected before the ground flag and physics are reset.
            CorrigirLado(false);

            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            personagem.EstaNoChao = true;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0);
            // Places the character exactly on the floor, whatever Y the landing was detected at.
            personagem.Posicao = new Microsoft.Xna.Framework.Vector2(personagem.Posicao.X, cenario.AlturaChao);
        }

        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
