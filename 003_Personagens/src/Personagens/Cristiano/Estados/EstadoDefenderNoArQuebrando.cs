/*
 * Air state for a broken defense. Control is locked on entry and physics runs every frame while
 * the character falls. Once Y reaches or passes AlturaChao, it switches to Pousando and adds a
 * landing spark and sound.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoDefenderNoArQuebrando : EstadoPersonagem
    {
        public EstadoDefenderNoArQuebrando(Personagem personagem) : base("DefenderNoArQuebrando", "DefesaAr00Quebra", personagem)
        {
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // This early return keeps the character here for as long as it is above the floor
            // line; neither a timer nor the animation end leaves this state.
            if (personagem.Posicao.Y < cenario.AlturaChao) return;

            // Valores para pouso
            personagem.ControladorEstados.TrocarEstado("Pousando");
            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
