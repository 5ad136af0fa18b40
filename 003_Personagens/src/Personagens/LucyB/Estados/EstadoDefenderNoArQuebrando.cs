/*
 * Air guard-break state: control is removed on entry and physics advances every frame; on reaching
 * the floor it switches to Pousando, adds a landing spark and plays the landing sound.
 */
namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados {
	using System.Collections.Generic;
	using Jogabilidade;
	using New;
	using Zalvovo.Engine;
	using Zalvovo.TrafMinimal.Som;
    using Zalvovo.TrafMinimal.Sparks;
	using Microsoft.Xna.Framework;

    public class EstadoDefenderNoArQuebrando : EstadoPersonagem {
        public EstadoDefenderNoArQuebrando(Personagem personagem) : base("DefenderNoArQuebrando", "DefesaArQuebra", personagem) { }

        protected override IList<FalaEstado> GerarFalasEstado() {
            return new List<FalaEstado>{new FalaEstado("017", 4)};
        }

        protected override void OnInicializar() {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual) {
            personagem.AtualizarFisica();
            //se pisar no chao
            if (personagem.Posicao.Y < cenario.AlturaChao) return;
            personagem.ControladorEstados.TrocarEstado("Pousando", 1);
            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }

    }
}
