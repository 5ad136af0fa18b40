/*
 * Breaks an airborne guard: the character loses control and falls under physics until it reaches
 * the floor. There it plays landing effects and switches to Pousando.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoDefenderNoArQuebrando : EstadoPersonagem
    {
        public EstadoDefenderNoArQuebrando(Personagem personagem)
            : base("DefenderNoArQuebrando", "DefesaAr03Quebra", personagem)
        { }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // The check runs after the physics step, so a landing in this frame's movement
            // switches state in the same frame.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Pousando");
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
