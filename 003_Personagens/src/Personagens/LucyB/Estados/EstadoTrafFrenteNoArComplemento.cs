/*
 * Follow-up to Lucy's forward air attack. On entry she stops dead in the air, turns around and
 * gains 10 Gana, with control off. At FrameControlavel control returns and a descent gravity
 * starts, and she then falls and lands through the same floor snap, spark and sound as the other
 * aerial states.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoTrafFrenteNoArComplemento : EstadoPersonagem
    {
        public EstadoTrafFrenteNoArComplemento(Personagem personagem) : base("TrafFrenteNoArComplemento", "XArTrafFrenteComplemento", personagem) { }

        private float GravidadeDescida => Constantes.LucyB.Float("TrafFrenteNoArComplemento.GravidadeDescida");

        private int FrameControlavel => Constantes.LucyB.Int("TrafFrenteNoArComplemento.FrameControlavel");

        private int FrameSom1 => Constantes.LucyB.Int("TrafFrenteNoArComplemento.FrameSom1");

        private int FrameSom2 => Constantes.LucyB.Int("TrafFrenteNoArComplemento.FrameSom2");

        public override bool DeAtaque => true;

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial1NoAr",
                "TrafBaixoNoAr",
                "TrafTrasNoAr",
                "TrafFrenteNoAr",
                "TrafNoAr"
            };
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("038", 3)
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // All physics values are zeroed, including gravity. She hangs motionless until
            // FrameControlavel.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            personagem.Gana += 10;
            personagem.ViradoParaDireita = !personagem.ViradoParaDireita;
        }

        public override void Update(int frameAtual)
        {
            // The same swing sound plays on two frames. If both constants are equal it plays once.
            if (frameAtual == FrameSom1 || frameAtual == FrameSom2)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();

            if (frameAtual == FrameControlavel)
            {
                personagem.EstaControlavel = true;
                // Only the Y acceleration changes. With velocity still zero from entry, she drops
                // straight down from this frame on.
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeDescida);
            }

            personagem.AtualizarFisica();

            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.EstaNoChao = true;
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
                personagem.ControladorEstados.TrocarEstado("Pousando");
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
