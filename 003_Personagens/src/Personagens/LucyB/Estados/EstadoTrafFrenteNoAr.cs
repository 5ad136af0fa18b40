/*
 * Lucy's forward air attack. On entry it launches her with horizontal and vertical impulses under
 * a rising gravity and adds 10 Gana. Once she starts falling it switches to a heavier or lighter
 * descent gravity, and it re-checks her facing on one frame. It handles landing with a floor snap,
 * a spark and a sound.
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
    public class EstadoTrafFrenteNoAr : EstadoPersonagem
    {
        public EstadoTrafFrenteNoAr(Personagem personagem) : base("TrafFrenteNoAr", "XArTrafFrente", personagem) { }

        private float GravidadeDescida => Constantes.LucyB.Float("TrafFrenteNoAr.GravidadeDescida");

        private float GravidadeSubida => Constantes.LucyB.Float("TrafFrenteNoAr.GravidadeSubida");

        private float ImpulsoHorizontal => Constantes.LucyB.Float("TrafFrenteNoAr.ImpulsoHorizontal");

        private float ImpulsoVertical => Constantes.LucyB.Float("TrafFrenteNoAr.ImpulsoVertical");

        private int PrimeiroFrameCancel => Constantes.LucyB.Int("TrafFrenteNoAr.PrimeiroFrameCancel");

        private int UltimoFrameCancel => Constantes.LucyB.Int("TrafFrenteNoAr.UltimoFrameCancel");

        private int FrameSom => Constantes.LucyB.Int("TrafFrenteNoAr.FrameSom");

        private int FrameCorrigirLado => Constantes.LucyB.Int("TrafFrenteNoAr.FrameCorrigirLado");

        public override bool DeAtaque => true;

        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// "TrafFrenteNoArComplemento" is the follow-up that continues this attack. The others are
        /// the remaining aerial moves.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial1NoAr",
                "TrafBaixoNoAr",
                "TrafTrasNoAr",
                "TrafFrenteNoArComplemento",
                "TrafNoAr"
            };
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("001", 2),
                new FalaEstado("002", 2),
                new FalaEstado("003", 2),
                new FalaEstado("004", 2)
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // The impulses are applied once, here, and physics then carries her through the arc.
            personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, GravidadeSubida, true);
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameSom)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();

            // Positive Y velocity means moving down, since the floor is reached at larger Y. From
            // the first falling frame the Y acceleration is replaced every frame, and the X
            // acceleration is kept.
            if (personagem.Velocidade.Y > 0)
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeDescida);

            // Facing is corrected only on this single frame. A crossover before or after it keeps
            // her current facing until then.
            if (frameAtual == FrameCorrigirLado)
                CorrigirLado(false);

            personagem.AtualizarFisica();

            // Y can overshoot the floor in one step, so it is set back to AlturaChao exactly
            // before "Pousando" begins.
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
