using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados {
    
    public class EstadoTrafTrasEmPe : EstadoPersonagem {
        public EstadoTrafTrasEmPe(Personagem personagem) : base("TrafTrasEmPe", "BotaoTras", personagem) {
        }

        public override bool DeAtaque { get { return true; } }
        private int PrimeiroFrameCancel { get { return Constantes.LucyB.Int("TrafTrasEmPe.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.LucyB.Int("TrafTrasEmPe.UltimoFrameCancel"); } }
        private int FrameSom { get { return Constantes.LucyB.Int("TrafTrasEmPe.FrameSom"); } }
        private int FrameControlavel { get { return Constantes.LucyB.Int("TrafTrasEmPe.FrameControlavel"); } }

        public override bool PodeCancelarNesteFrame(int frame) {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis() {
            return new List<string> {
                "Especial2EmPe", // Estado do ataque "Frase de Efeito"
                "Especial1EmPe", // Estado do ataque "Joelho de Porco"
                "PrepararDashTras", // Estado do movimento "Dash Para Tras"
                "PrepararDashFrente", // Estado do movimento "Dash Para Frente"
                "TrafBaixoTrasEmPe", // Estado do ataque "Bate-Volta"
                "TrafBaixoEmPe", // Estado do ataque "Calcanhar do Socrates"
                "TrafCimaEmPe", // Estado do ataque "Teco-Teco"
                "Agarrar", // Estado do ataque "Agarrao"
                "TrafFrenteEmPe", // Estado do ataque "Feijao"
                "TrafEmPe", // Estado do ataque "Lo da Tech"
                "PrepararPuloTras", // Estado do movimento "Pulo back"
                "PrepararPuloFrente", // Estado do movimento "Pulo foward"
                "PrepararPuloReto", // Estado do movimento "Pulo foward"
                "DefenderAbaixada", // Estado do movimento "Defesa Abaixada"
                "DefenderEmPe", // Estado do movimento "Defesa Em Pé"
                "Abaixar", // Estado do movimento "Agachar"
                "AndarFrente", // Estado do movimento "Gingando"
                "AndarTras", // Estado do movimento "Gingando Pra Tras"
            };
        }

        protected override IList<FalaEstado> GerarFalasEstado() {
            return new List<FalaEstado> {
                new FalaEstado("001", 2), // Cara muito chato voce deveria ir embora e tentar novamente
                new FalaEstado("002", 2), // Amadores como você não deveriam nem estar aqui! Este é o terreno dos verdadeiros bafoneiros!
                new FalaEstado("003", 2), // Pai Lucio desce uma pra mim
                new FalaEstado("004", 2) // Socorro meu livro ficou sem gemido!
            };
        }

        protected override void OnInicializar() {
            this.CorrigirLado(false);

            personagem.EstaControlavel = false;
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual) {
            personagem.AtualizarFisica();

            if (frameAtual == FrameSom) {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            }

            if (frameAtual == FrameControlavel) {
                personagem.EstaControlavel = true;
            }

            if (AnimacaoChegouAoFim()) {
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
