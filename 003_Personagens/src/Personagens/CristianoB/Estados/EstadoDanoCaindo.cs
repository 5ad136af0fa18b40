/*
 * Runs the state in which a hit character lands on the floor. On entry it locks control, stops all
 * motion, puts the character on the floor and plays a landing spark and one random impact sound.
 * Per frame it either marks the character dead or hands control back and then gets it up.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;
using System;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoDanoCaindo : EstadoPersonagem
    { 
        public EstadoDanoCaindo(Personagem personagem) : base("DanoCaindo", "DanoCaindo", personagem) { }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "LevantarTrafTras", "LevantarTrafFrente" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.EstaNoChao = true;
            personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f, true);
            personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);

            var rnd = Servicos.Get<Random>();
            // Next(3) yields 0, 1 or 2, so exactly one of the three sounds below plays.
            var som = rnd.Next(3);

            if (som == 0) Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Corpo Caindo 1").Play();

            if (som == 1) Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Corpo Caindo 2").Play();

            if (som == 2) Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Corpo Caindo(alternativo)").Play();
        }

        public override void Update(int frameAtual)
        {
            // With no life left, the early return means control never comes back and the
            // Levantando switch never happens; only the death flag is set, at frame 60.
            if(personagem.Vida <= 0)
            {
                if(frameAtual == 60)
                {
                    personagem.EstaMorto = true;
                }
                return;
            }
            // Control comes back 11 frames before the automatic switch at frame 38.
            if(frameAtual == 27)
            {
                personagem.EstaControlavel = true;
            }
            if (frameAtual == 38)
            {
                personagem.ControladorEstados.TrocarEstado("Levantando", 1); //1 - no mesmo frame
            }
        }
    }
}
