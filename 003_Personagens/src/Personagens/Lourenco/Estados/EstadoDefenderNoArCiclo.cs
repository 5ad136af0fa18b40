/*
 * Lourenco's air block loop. OnDefendendo locks controls and starts a 15-frame countdown, and
 * Update counts it down and restores control at zero. Each frame also advances physics, moves to
 * "DefenderNoArFim" once the opponent's state is no longer an attack, and on reaching floor height
 * switches to "Pousando" with a landing effect and a sound.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoDefenderNoArCiclo : EstadoPersonagem
    {
        public EstadoDefenderNoArCiclo(Personagem personagem) : base("DefenderNoArCiclo", "DefesaAr01", personagem) { }


        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "Especial1NoAr",
                "TrafBaixoNoAr",
                "TrafFrenteNoAr",
                "TrafTrasNoAr",
                "TrafNoAr",
                "PuloParedeDaDireita",
                "PuloParedeDaEsquerda",
                "DefenderNoArInterromper",
            };
        }

        /// <summary>
        /// Unlike the standing block loop, entry takes no countdown from another block state and
        /// leaves EstaControlavel as it is.
        /// </summary>
        protected override void OnInicializar()
        {
            // Atualiza as variáveis
            FramesParaFicarControlavel = 0;
        }

        /// <summary>
        /// Frames left before control returns; 0 means no lockout is pending. When a block sets it
        /// to 15, it reaches 0 on the 15th Update, and EstaControlavel becomes true then.
        /// </summary>
        public int FramesParaFicarControlavel { get; set; }

        protected override void OnDefendendo()
        {
            // Torna o personagem incontrolável
            personagem.EstaControlavel = false;

            // Atualiza a variável
            FramesParaFicarControlavel = 15;
        }

        /// <summary>
        /// The end-of-block check and the landing check are independent, so both TrocarEstado calls
        /// can happen in one Update, with "Pousando" requested last.
        /// </summary>
        public override void Update(int frameAtual)
        {
            // Atualiza a variável
            if (FramesParaFicarControlavel > 0)
            {
                FramesParaFicarControlavel--;

                // Deixa o personagem controlável
                if (FramesParaFicarControlavel == 0)
                    personagem.EstaControlavel = true;
            }


            // Move o personagem
            personagem.AtualizarFisica();


            // Chegou no fim da defesa, então volta para defender no ar fim
            if (!((EstadoPersonagem)adversario.ControladorEstados.EstadoAtual).DeAtaque)
                personagem.ControladorEstados.TrocarEstado("DefenderNoArFim");


            // Pousou?
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Pousando");

                // Inicializa o efeito
                telaLuta.InserirSpark(new Sparks.Pouso(personagem), PosicaoNaCamada.Frente);

                // Som
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
