/*
 * Landing state for the first standing special, marked as a special state. Entry plays the landing
 * spark and sound, stops all motion and pins the character to the floor. Control comes back only
 * through the transition to Gingando when the animation ends.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoEspecial1EmPePousando : EstadoPersonagem
    {
        public EstadoEspecial1EmPePousando(Personagem personagem)
            : base("Especial1EmPePousando", "Especial01Final", personagem)
        {
            // Flags this state as a special; the base class decides what that changes.
            Especial = true;
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;

            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            personagem.EstaNoChao = true;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            // Snaps Y to the floor height so the landing never leaves the character hovering or
            // sunk below the ground.
            personagem.Posicao = new Vector2(personagem.Posicao.X, telaLuta.Cenario.AlturaChao);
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
