/*
 * Plays a guard break in the air. Control is removed on entry and each frame integrates physics.
 * Once the body reaches the ground height, the state switches to "Pousando", adds a landing spark
 * and plays the landing sound.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoDefenderNoArQuebrando : EstadoPersonagem
    {
        public EstadoDefenderNoArQuebrando(Personagem personagem) : base("DefenderNoArQuebrando", "DefesaArQuebra", personagem)
        {
        }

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

            // The test is at or beyond AlturaChao, so a step that overshoots the ground still
            // counts as a landing.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                // The spark and sound after the switch still run in this same call.
                personagem.ControladorEstados.TrocarEstado("Pousando");
                telaLuta.InserirSpark(new Sparks.Pouso(personagem), PosicaoNaCamada.Frente);

                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
